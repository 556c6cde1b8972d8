/*
 * Builds a box panel and a line tool, then plays the host that drives them. Main turns key=value
 * arguments into PanelValues and clicks the panel's main button against a StandInSession. That
 * button, MakeBox, reads three lengths and adds six rectangular faces. Main prints the faces and
 * the note, then creates and attaches the line tool and clicks from the origin to the far corner,
 * which adds one edge. A PluginMessageException or KeyNotFoundException is written to standard
 * error and gives exit code 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syrotro.PluginApi;

namespace BoxPlugin;

/// <summary>
/// A small plugin, a box panel and a line tool, driven by the stand-in
/// session as the modeller would drive it.
/// </summary>
public static class Program
{
    // The plugin's part.

    /// <summary>A panel that makes a box from three lengths.</summary>
    public static PluginPanel BoxPanel()
    {
        var panel = new PluginPanel("box", "Box");
        panel.Fields.Add(new LengthField("width", "Width", 1000));
        panel.Fields.Add(new LengthField("depth", "Depth", 500));
        panel.Fields.Add(new LengthField("height", "Height", 700));
        panel.Buttons.Add(new PanelButton("Make", MakeBox) { Main = true });
        return panel;
    }

    private static void MakeBox(ISyrotroSession session, PanelValues values)
    {
        double Size(string key)
        {
            var length = values.Length(key);
            // A zero or negative length stops the button with a message naming the key. For
            // example, width=0 gives "The box's width must be above zero."
            return length > 0 ? length
                : throw new PluginMessageException($"The box's {key} must be above zero.");
        }
        // The tuple is evaluated left to right, so when several sizes are bad, the width is
        // reported first, then the depth, then the height.
        var (w, d, h) = (Size("width"), Size("depth"), Size("height"));
        Point3 P(double x, double y, double z) => new(x, y, z);
        void Face(params Point3[] corners) => session.AddFace(new PluginFace(corners));
        // The faces are, in order: bottom at z=0, top at z=h, the y=0 and y=d sides, then the x=0
        // and x=w sides. Each face lists its four corners in order around its edge. With w=1000
        // and d=500, the bottom face is (0,0,0), (1000,0,0), (1000,500,0), (0,500,0).
        Face(P(0, 0, 0), P(w, 0, 0), P(w, d, 0), P(0, d, 0));
        Face(P(0, 0, h), P(w, 0, h), P(w, d, h), P(0, d, h));
        Face(P(0, 0, 0), P(w, 0, 0), P(w, 0, h), P(0, 0, h));
        Face(P(0, d, 0), P(w, d, 0), P(w, d, h), P(0, d, h));
        Face(P(0, 0, 0), P(0, d, 0), P(0, d, h), P(0, 0, h));
        Face(P(w, 0, 0), P(w, d, 0), P(w, d, h), P(w, 0, h));
        values.Note = $"Made a box {w} wide, {d} deep and {h} high.";
    }

    /// <summary>A tool that draws an edge between two clicks.</summary>
    public static readonly PluginToolSpec Line = new("line", "Line", () => new LineTool());

    private sealed class LineTool : PluginTool
    {
        private Point3? _first;

        public override void Clicked(ToolPoint point)
        {
            // Clicks pair up: the first click is stored, and the second draws the edge and clears
            // the store. Clicks 1–2 and 3–4 therefore make two separate edges, not a chain.
            if (_first is { } first)
            {
                // Syrotro is assumed set, so Attach must run before any click, as Main does.
                Syrotro!.AddEdge(new PluginEdge(first, point.Position));
                _first = null;
            }
            else
            {
                _first = point.Position;
            }
        }
    }

    // The host's part.

    public static int Main(string[] args)
    {
        var session = new StandInSession();
        // Each argument is split at its first '=' only. "width=1200" becomes key "width" with the
        // string value "1200".
        var values = new PanelValues(args.Select(arg => arg.Split('=', 2))
            .ToDictionary(pair => pair[0], pair => (object)pair[1]));
        try
        {
            BoxPanel().Buttons.Single(button => button.Main).Click(session, values);
            foreach (var face in session.Faces)
            {
                Console.WriteLine("face " + string.Join(" ", face.Outline.Select(Show)));
            }
            Console.WriteLine(values.Note);

            var tool = Line.Create();
            tool.Attach(session);
            tool.Clicked(new ToolPoint(new Point3(0, 0, 0), null, null));
            // The second click lands on the corner opposite the origin, so the single edge is the
            // box's space diagonal.
            tool.Clicked(new ToolPoint(
                new Point3(values.Length("width"), values.Length("depth"), values.Length("height")),
                null, null));
            foreach (var edge in session.Edges)
            {
                Console.WriteLine($"edge {Show(edge.A)} {Show(edge.B)}");
            }
            return 0;
        }
        catch (Exception e) when (e is PluginMessageException or KeyNotFoundException)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }
    }

    /// <summary>
    /// Invariant formatting prints decimals with '.' whatever the current culture is.
    /// </summary>
    private static string Show(Point3 p) => FormattableString.Invariant($"({p.X}, {p.Y}, {p.Z})");
}
