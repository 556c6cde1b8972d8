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

/// <summary>A point in the model, in millimetres.</summary>
public readonly record struct Point3(double X, double Y, double Z);

/// <summary>A direction or offset, in millimetres.</summary>
public readonly record struct Vector3(double X, double Y, double Z);

/// <summary>A colour, one byte a channel.</summary>
public readonly record struct Rgb(byte R, byte G, byte B);

/// <summary>An axis-aligned box, from its lowest corner to its highest.</summary>
public readonly record struct Box3(Point3 Min, Point3 Max);
