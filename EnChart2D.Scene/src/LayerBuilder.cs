using System.Reflection;

namespace EnChart2D.Scene;

/// <summary>
/// Builds nodes from their definitions and copies nodes, each through the node type's own public
/// constructor that takes the parent node, or the graph for a root.
/// </summary>
internal static class LayerBuilder
{
    /// <summary>Builds the node of <paramref name="def"/> and its children under
    /// <paramref name="parent"/>, or as a root of <paramref name="graph"/> when it is null.</summary>
    public static SceneNode Build(LayerGraph graph, SceneNode? parent, NodeDef def)
    {
        var type = Type.GetType(def.Type, throwOnError: true)!;
        var node = Construct(type, graph, parent);

        // The fields are set before the posted first Update, which then applies them.
        if (def.Props is { } props)
        {
            foreach (var f in SceneNode.GetEnStateFields(type))
            {
                // A field missing from the definition keeps its constructor value.
                if (props.TryGetPropertyValue(f.Name.TrimStart('_'), out var value))
                    f.SetValue(node, EncFieldConverter.Deserialize(value, f.FieldType));
            }
        }
        if (def.UserData is not null)
            node.UserData = EncFieldConverter.DeserializeTagged(def.UserData);

        foreach (var child in def.Children ?? [])
            Build(graph, node, child);
        return node;
    }

    /// <summary>A copy of <paramref name="source"/> alone, without its children, holding its state
    /// and already updated.</summary>
    public static SceneNode CreateCopy(SceneNode source, LayerGraph graph, SceneNode? parent, bool copyUserData)
    {
        var copy = Construct(source.GetType(), graph, parent);
        copy.CopyStateFrom(source, copyUserData);
        return copy;
    }

    /// <summary>
    /// Copies <paramref name="source"/> and its subtree. User data stays with the source, since the
    /// graph finds one node per user-data key.
    /// </summary>
    public static SceneNode CloneSubtree(SceneNode source, LayerGraph graph, SceneNode? parent)
    {
        var copy = CreateCopy(source, graph, parent, copyUserData: false);
        // A snapshot, so a clone made inside the source's own subtree is not cloned again.
        foreach (var child in source.Children.ToArray())
            CloneSubtree(child, graph, copy);
        return copy;
    }

    private static SceneNode Construct(Type type, LayerGraph graph, SceneNode? parent)
    {
        if (!typeof(SceneNode).IsAssignableFrom(type))
            throw new NotSupportedException($"'{type.FullName}' is not a scene node.");

        object arg = (object?)parent ?? graph;
        var ctor = type.GetConstructors().FirstOrDefault(c =>
                       c.GetParameters() is [var p] && p.ParameterType.IsInstanceOfType(arg))
                   ?? throw new NotSupportedException(parent is null
                       ? $"'{type.Name}' has no public constructor taking a LayerGraph, so it cannot be a root."
                       : $"'{type.Name}' has no public constructor taking a '{parent.GetType().Name}' parent.");
        return (SceneNode)ctor.Invoke(BindingFlags.DoNotWrapExceptions, null, [arg], null);
    }
}
