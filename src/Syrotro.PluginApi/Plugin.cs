using System;

namespace Syrotro.PluginApi;

/// <summary>
/// What the host knows about a plugin — its id, name, version and author —
/// plus where its files live.
/// </summary>
public sealed record PluginDetails(
    string Id, string Name, string Version, string Author, string Folder);

/// <summary>An exception carrying a message meant for the user.</summary>
public class PluginMessageException : Exception
{
    /// <summary>
    /// Only the message is kept. There is no overload that takes an inner exception.
    /// </summary>
    public PluginMessageException(string message) : base(message)
    {
    }
}

/// <summary>
/// A tool a plugin offers, which runs on the modeller's own input loop.
/// </summary>
public abstract class PluginTool
{
    /// <summary>Set by the host before any other method is called.</summary>
    public IToolSession? Syrotro { get; private set; }

    /// <summary>Called by the host to give the tool its session.</summary>
    public void Attach(IToolSession session) => Syrotro = session;

    /// <summary>
    /// What the tool is doing right now, shown in the status bar.
    /// </summary>
    public virtual string Hint => "";

    /// <summary>
    /// A measurement label for the status bar. Null by default.
    /// </summary>
    public virtual string? MeasurementLabel => null;

    /// <summary>
    /// Whether the tool is mid-operation.
    /// </summary>
    public virtual bool IsBusy => false;

    /// <summary>
    /// Called when the tool becomes the active one.
    /// </summary>
    public virtual void Activated()
    {
    }

    /// <summary>
    /// Called when the tool loses its turn.
    /// </summary>
    public virtual void Deactivated()
    {
    }

    /// <summary>
    /// The pointer moved.
    /// </summary>
    public virtual void PointerMoved(ToolPoint point)
    {
    }

    /// <summary>
    /// A primary click.
    /// </summary>
    public virtual void Clicked(ToolPoint point)
    {
    }

    /// <summary>
    /// A command line was submitted while the tool waited. Return whether it
    /// was understood.
    /// </summary>
    public virtual bool Typed(string text) => false;

    /// <summary>The tool's current work was cancelled.</summary>
    public virtual void Cancelled()
    {
    }
}

/// <summary>A pointer position after the host's snapping.</summary>
public readonly record struct ToolPoint(Point3 Position, string? Snap, Vector3? FaceNormal);
