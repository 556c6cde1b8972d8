using System.Collections.Generic;

namespace Syrotro.PluginApi;

/// <summary>
/// The modeller's session, handed to panel buttons, commands, context-menu
/// items, importers and exporters. The host implements it.
/// </summary>
public interface ISyrotroSession
{
    /// <summary>Adds a face to the model.</summary>
    void AddFace(PluginFace face);

    /// <summary>Adds a wireframe edge to the model.</summary>
    void AddEdge(PluginEdge edge);
}

/// <summary>
/// The session a <see cref="PluginTool"/> is attached to, so a tool adds
/// faces and edges the same way.
/// </summary>
public interface IToolSession : ISyrotroSession
{
}

/// <summary>
/// The user's editor, handed to an importer so that geometry replacement
/// routes through the editor's edit system.
/// </summary>
public interface IModelEditor
{
}

/// <summary>The in-memory model, handed to an exporter to write out.</summary>
public interface IPluginModel
{
    /// <summary>The model's entities.</summary>
    IReadOnlyList<PluginEntity> Entities { get; }
}
