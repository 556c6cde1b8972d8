// A plain stand-in for the Syrotro modeller's session, which is not in this
// repo: it only keeps, in order, the faces and edges a plugin hands it.
using System.Collections.Generic;

namespace Syrotro.PluginApi;

/// <summary>Keeps what a plugin adds, for the example and the tests.</summary>
public sealed class StandInSession : IToolSession
{
    public List<PluginFace> Faces { get; } = new();

    public List<PluginEdge> Edges { get; } = new();

    public void AddFace(PluginFace face) => Faces.Add(face);

    public void AddEdge(PluginEdge edge) => Edges.Add(edge);
}
