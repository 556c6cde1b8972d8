using System;

namespace Syrotro.PluginApi;

/// <summary>
/// A tool a plugin offers, as it appears in the host's palette.
/// </summary>
/// <param name="Id">Identifies the tool.</param>
/// <param name="Label">The label on the tool's button.</param>
/// <param name="Create">Makes the tool.</param>
public sealed record PluginToolSpec(
    string Id, string Label, Func<PluginTool> Create)
{
    /// <summary>A sentence for the tool's tooltip.</summary>
    public string Description { get; init; } = "";

    /// <summary>The keystroke that brings the tool up, as it is written.</summary>
    public string? Shortcut { get; init; }

    /// <summary>A keyword for the tool's icon.</summary>
    public string? Icon { get; init; }
}
