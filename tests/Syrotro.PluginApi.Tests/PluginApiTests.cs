/*
 * Tests the plugin API against a StandInSession, which keeps faces and edges in lists. They cover
 * a panel's main button that reads a length, adds a face and sets a value; a tool that is created
 * from a spec, attached, and turns clicks into an edge; length and number parsing under a
 * comma-decimal culture; and the refusal of unknown or differently cased keys.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Syrotro.PluginApi.Tests;

public class PluginApiTests
{
    [Fact]
    public void MainButtonReadsItsFieldsAddsAFaceAndItsSetShowsInChanged()
    {
        var panel = new PluginPanel("square", "Square");
        panel.Fields.Add(new LengthField("side", "Side", 10));
        panel.Buttons.Add(new PanelButton("Make", (session, values) =>
        {
            var side = values.Length("side");
            session.AddFace(new PluginFace(new[]
            {
                new Point3(0, 0, 0), new Point3(side, 0, 0),
                new Point3(side, side, 0), new Point3(0, side, 0),
            }));
            // "40" is read as 40, so the face's third corner is (40,40,0). The set value of 80
            // must then show both in Changed and in a fresh Length read.
            values.Set("side", 2 * side);
        }) { Main = true });
        var session = new StandInSession();
        var values = new PanelValues(new Dictionary<string, object> { ["side"] = "40" });

        panel.Buttons.Single(button => button.Main).Click(session, values);

        var face = Assert.Single(session.Faces);
        Assert.Equal(new Point3(40, 40, 0), face.Outline[2]);
        Assert.Equal(80.0, values.Changed["side"]);
        Assert.Equal(80.0, values.Length("side"));
    }

    [Fact]
    public void AToolHasItsSessionAndItsClicksReachItAsAnEdge()
    {
        var spec = new PluginToolSpec("line", "Line", () => new TwoClickLine());
        var session = new StandInSession();

        var tool = spec.Create();
        tool.Attach(session);
        tool.Clicked(new ToolPoint(new Point3(1, 2, 3), null, null));
        tool.Clicked(new ToolPoint(new Point3(4, 5, 6), "end", null));

        // Attach is what fills the tool's Syrotro property with the session.
        Assert.Same(session, tool.Syrotro);
        Assert.Equal(new PluginEdge(new Point3(1, 2, 3), new Point3(4, 5, 6)),
            Assert.Single(session.Edges));
    }

    [Fact]
    public void LengthAndNumberReadTextTheSameUnderACommaCulture()
    {
        // In this culture ',' is the decimal separator and '.' the group separator. A
        // culture-sensitive parse would therefore read "12.5" as 125, so the assertions prove that
        // the text is read the same way in every culture.
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        var before = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = comma;
        try
        {
            var values = new PanelValues(new Dictionary<string, object> { ["x"] = "12.5" });

            Assert.Equal(12.5, values.Length("x"));
            Assert.Equal(12.5, values.Number("x"));
        }
        finally
        {
            // The thread's culture is restored so later tests are unaffected.
            CultureInfo.CurrentCulture = before;
        }
    }

    [Fact]
    public void AKeyNoFieldHasIsRefusedOnReadAndSetAndKeysMatchByExactCase()
    {
        var values = new PanelValues(new Dictionary<string, object> { ["width"] = "5" });

        var read = Assert.Throws<KeyNotFoundException>(() => values.Text("depth"));
        Assert.Contains("\"depth\"", read.Message);
        var set = Assert.Throws<KeyNotFoundException>(() => values.Set("depth", 1));
        Assert.Contains("\"depth\"", set.Message);
        // A refused Set records nothing in Changed.
        Assert.Empty(values.Changed);
        // "Width" misses "width", so keys match only by exact case.
        Assert.Throws<KeyNotFoundException>(() => values.Length("Width"));
    }

    private sealed class TwoClickLine : PluginTool
    {
        private Point3? _first;

        /// <summary>
        /// Unlike the example's LineTool, this tool keeps every click as the next start. A third
        /// click would draw from the second point.
        /// </summary>
        public override void Clicked(ToolPoint point)
        {
            if (_first is { } first)
            {
                Syrotro!.AddEdge(new PluginEdge(first, point.Position));
            }
            _first = point.Position;
        }
    }
}
