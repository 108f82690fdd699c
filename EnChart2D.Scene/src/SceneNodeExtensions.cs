using EnChart2D.Scene.Internal;
using Enchart2dSharp.Layers;

namespace EnChart2D.Scene;

/// <summary>
/// Cloning helpers for scene nodes.
/// </summary>
public static class SceneNodeExtensions
{
    /// <summary>
    /// Clones the node and its subtree, with new engine objects, as a new root of <paramref name="graph"/>.
    /// </summary>
    public static T Clone<T>(this T node, LayerGraph graph) where T : SceneNode
    {
        ArgumentNullException.ThrowIfNull(node);
        ArgumentNullException.ThrowIfNull(graph);
        // Goes through the normal attach path, so the clone becomes a new root and is mirrored
        // like any other node.
        return (T)LayerBuilder.CloneSubtree(node, graph, parent: null);
    }

    /// <summary>Clones the node and its subtree under <paramref name="parent"/>.</summary>
    public static T Clone<T>(this T node, SceneNode parent) where T : SceneNode
    {
        ArgumentNullException.ThrowIfNull(node);
        ArgumentNullException.ThrowIfNull(parent);
        // The clone joins the parent's graph, which may differ from the source node's graph.
        return (T)LayerBuilder.CloneSubtree(node, parent.Graph, parent);
    }
}
