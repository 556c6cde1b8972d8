using System;
using System.Collections.Generic;

namespace Syrotro.PluginApi;

/// <summary>
/// A small panel a plugin can offer: a few labelled fields, plus buttons
/// that run code with what the user typed.
/// <para>
/// It is plain data — the host turns it into its own controls and hands the
/// values back when the user presses a button.
/// </para>
/// </summary>
public sealed class PluginPanel
{
    public PluginPanel(string id, string title)
    {
        Id = id;
        Title = title;
    }

    /// <summary>A name for the panel, unique within the plugin.</summary>
    public string Id { get; }

    /// <summary>The word at the panel's head.</summary>
    public string Title { get; }

    /// <summary>An icon keyword for the panel's head.</summary>
    public string? Icon { get; init; }

    /// <summary>One sentence under the title. Optional.</summary>
    public string Intro { get; init; } = "";

    /// <summary>
    /// The list is get-only but mutable, so the plugin fills it after constructing the panel.
    /// </summary>
    public List<PanelField> Fields { get; } = new();

    public List<PanelButton> Buttons { get; } = new();
}

/// <summary>One row in a panel.</summary>
public abstract class PanelField
{
    protected PanelField(string key, string label)
    {
        Key = key;
        Label = label;
    }

    /// <summary>How a button handler names this field's value.</summary>
    public string Key { get; }

    public string Label { get; }

    /// <summary>An explanation shown when hovering. Optional.</summary>
    public string Tip { get; init; } = "";
}

/// <summary>A drop-down with a fixed set of choices.</summary>
public sealed class ChoiceField : PanelField
{
    public ChoiceField(string key, string label,
        IReadOnlyList<string> options, string value) : base(key, label)
    {
        Options = options;
        Value = value;
    }

    public IReadOnlyList<string> Options { get; }

    public string Value { get; }
}

/// <summary>A length.</summary>
public sealed class LengthField : PanelField
{
    public LengthField(string key, string label, double millimetres)
        : base(key, label)
    {
        Value = millimetres;
    }

    /// <summary>In millimetres.</summary>
    public double Value { get; }

    /// <summary>
    /// Min keeps the default of 0, so a length is non-negative unless the plugin lowers it.
    /// NumberField starts at double.MinValue instead.
    /// </summary>
    public double Min { get; init; }

    public double Max { get; init; } = double.MaxValue;
}

/// <summary>A plain number.</summary>
public sealed class NumberField : PanelField
{
    public NumberField(string key, string label, double value)
        : base(key, label)
    {
        Value = value;
    }

    public double Value { get; }

    public double Min { get; init; } = double.MinValue;

    public double Max { get; init; } = double.MaxValue;

    /// <summary>How many decimals the field allows.</summary>
    public int Decimals { get; init; } = 2;
}

/// <summary>Free text — a name, a word, a path.</summary>
public sealed class TextField : PanelField
{
    public TextField(string key, string label, string value)
        : base(key, label)
    {
        Value = value;
    }

    public string Value { get; }
}

/// <summary>A tick box.</summary>
public sealed class CheckField : PanelField
{
    public CheckField(string key, string label, bool value)
        : base(key, label)
    {
        Value = value;
    }

    public bool Value { get; }
}

/// <summary>A button under a panel.</summary>
public sealed class PanelButton
{
    public PanelButton(string label, Action<ISyrotroSession, PanelValues> click)
    {
        Label = label;
        Click = click;
    }

    /// <summary>The label on the button.</summary>
    public string Label { get; }

    /// <summary>Run when pressed.</summary>
    public Action<ISyrotroSession, PanelValues> Click { get; }

    /// <summary>The main action.</summary>
    public bool Main { get; init; }

    public string Tip { get; init; } = "";
}

/// <summary>
/// What the user typed or chose, handed to a button when it runs.
/// </summary>
public sealed class PanelValues
{
    private readonly Dictionary<string, object> _values;

    /// <summary>What a handler replaced.</summary>
    private readonly Dictionary<string, object> _changed =
        new(StringComparer.Ordinal);

    /// <summary>
    /// A sentence the host may put under the panel.
    /// </summary>
    public string? Note { get; set; }

    public PanelValues(IReadOnlyDictionary<string, object> values)
    {
        // The values are copied into a dictionary owned by this object, so Set never writes back
        // into the caller's dictionary. The copy uses an ordinal comparer, so keys match
        // case-sensitively whatever comparer the source used.
        _values = new Dictionary<string, object>(values, StringComparer.Ordinal);
    }

    /// <summary>A length, in millimetres.</summary>
    public double Length(string key) =>
        Convert.ToDouble(Get(key),
            System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// A string value is parsed with the invariant culture, so "2.5" reads as 2.5 whatever the
    /// user's locale is.
    /// </summary>
    public double Number(string key) =>
        Convert.ToDouble(Get(key),
            System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// The fallback covers a ToString override that returns null.
    /// </summary>
    public string Choice(string key) => Get(key).ToString() ?? "";

    public string Text(string key) => Get(key).ToString() ?? "";

    /// <summary>
    /// Any value that is not a bool, such as the string "true", reads as false instead of throwing.
    /// A missing key still throws.
    /// </summary>
    public bool Check(string key) => Get(key) is bool b && b;

    /// <summary>
    /// Replaces the value of an existing field and records it in
    /// <see cref="Changed"/>.
    /// </summary>
    public void Set(string key, object value)
    {
        // Called only for its exception: a key with no field throws here, before either dictionary
        // is touched, so Set can replace values but never add new ones.
        Get(key);
        _values[key] = value;
        // Each key holds only its latest value, so setting a field twice leaves one entry. Writing
        // back the value the field already had still counts as a change.
        _changed[key] = value;
    }

    /// <summary>The values a handler replaced.</summary>
    public IReadOnlyDictionary<string, object> Changed => _changed;

    /// <summary>
    /// All reads and Set go through here, so a mistyped key fails loudly with the field's name
    /// instead of falling back to a default.
    /// </summary>
    private object Get(string key)
    {
        if (!_values.TryGetValue(key, out var value))
        {
            throw new KeyNotFoundException(
                $"The panel has no field \"{key}\".");
        }
        return value;
    }
}
