using System;
using System.Collections.Generic;

namespace Syrotro.PluginApi;

/// <summary>
/// A command the application exposes to plugins — run from a menu, a
/// toolbar button, a hotkey, or a command line. <see cref="Run"/> is
/// given the app's session surface (<see cref="ISyrotroSession"/>).
/// </summary>
public sealed class PluginCommand(string id, string label, Action<ISyrotroSession> run)
{
    /// <summary>Short help text — the tooltip in a menu or on a button.</summary>
    public string Description { get; init; } = "";

    /// <summary>Stable id plugins refer to ("revit.isolate"). Required.</summary>
    public string Id { get; } = id;

    /// <summary>User-facing label. Required.</summary>
    public string Label { get; } = label;

    /// <summary>The action. Required.</summary>
    public Action<ISyrotroSession> Run { get; } = run;

    /// <summary>Documentation hint shown beside the command in menus.</summary>
    public string? Shortcut { get; init; }

    /// <summary>Icon name, shell-defined.</summary>
    public string? Icon { get; init; }

    /// <summary>Availability check; <c>null</c> = always enabled.</summary>
    public Func<ISyrotroSession, bool>? IsEnabled { get; init; }
}

/// <summary>Adds a command to a host menu.</summary>
public sealed record PluginMenuItem(
    string Menu,
    string Path,
    string Header,
    string CommandId)
{
    /// <summary>Placement hint, such as "after:OtherHeader".</summary>
    public string? After { get; init; }

    /// <summary>A separator before this item.</summary>
    public bool SeparatorBefore { get; init; }
}

/// <summary>An item in the context menu shown when something is right-clicked.</summary>
public sealed record PluginContextMenuItem(
    string Header,
    string CommandId,
    Func<ISyrotroSession, bool>? Shows = null)
{
    /// <summary>Where the item goes in the context menu.</summary>
    public string? Path { get; init; }
}

/// <summary>
/// A surface material shared by everything the plugin emits in one
/// call — a name, a colour/opacity pair, and an optional texture.
/// Reusing one instance across many faces lets them share one material.
/// </summary>
/// <remarks>
/// This lives in the PluginApi namespace without depending on any
/// Syrotro rendering or model types.
/// </remarks>
public sealed record PluginMaterial(
    string Name,
    Rgb Colour,
    double Opacity = 1.0)
{
    /// <summary>
    /// An existing texture, by file name — resolved against the texture
    /// search paths by whatever code is rendering it.
    /// </summary>
    public string? TextureFile { get; init; }

    /// <summary>
    /// Image bytes given directly, PNG or JPEG. A plugin generating a
    /// texture has nothing to name, and a write-then-reference
    /// round-trip through the filesystem is fragile and dumps a file
    /// into a search path.
    /// </summary>
    public byte[]? TextureImage { get; init; }

    /// <summary>Texture width in millimetres; 1 m by default.</summary>
    public double TileWidth { get; init; } = 1000.0;

    /// <summary>Texture height in millimetres; 1 m by default.</summary>
    public double TileHeight { get; init; } = 1000.0;
}

/// <summary>
/// An importer the shell offers in its file-open flow. <see
/// cref="Import"/> receives the user's editor so geometry replacement
/// routes through the editor's edit system.
/// </summary>
public sealed record PluginImporter(
    string Description,
    IReadOnlyList<string> Extensions,
    Action<string, IModelEditor, ISyrotroSession> Import);

/// <summary>An exporter the shell offers in its save flow.</summary>
public sealed record PluginExporter(
    string Description,
    string Extension,
    Action<string, IPluginModel, ISyrotroSession> Export);

/// <summary>
/// One entity in the in-memory model, in a shape that keeps plugins
/// independent of the model types.
/// </summary>
public sealed record PluginEntity(
    string Kind,
    string Name,
    Box3 Bounds,
    double Area,
    string? Material,
    string? Tag);
