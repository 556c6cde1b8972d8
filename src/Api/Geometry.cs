using System.Collections.Generic;

namespace Syrotro.PluginApi;

/// <summary>
/// One closed ring of surface, for <see cref="ISyrotroSession.AddFace"/>.
/// </summary>
public sealed record PluginFace(
    IReadOnlyList<Point3> Outline,
    IReadOnlyList<IReadOnlyList<Point3>>? Holes = null,
    Vector3 Normal = default,
    IReadOnlyList<Point3>? Triangles = null,
    string? Material = null,
    Rgb Colour = default,
    double Opacity = -1,
    string? Group = null);

/// <summary>
/// One straight wireframe edge, for <see cref="ISyrotroSession.AddEdge"/>.
/// </summary>
public sealed record PluginEdge(
    Point3 A, Point3 B, bool Soft = false, string? Group = null);
