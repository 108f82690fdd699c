/*
 * Wraps a native symbol annotation that hangs off a pivot annotation's native object and shows the
 * image named by a key. The key is kept in a field as well as on the native object, so that
 * ToObjectDef can write it out with the paint. FromObjectDef rebuilds the node and accepts only a
 * PivotAnnotationNode as its parent.
 */
using System;
using System.Text.Json.Nodes;
using Enchart2dSharp.Objects.Annotations;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene;
using EnChart2D.Scene.Internal;

namespace EnChart2D.Scene.Nodes.Annotations;

/// <summary>A map-image symbol placed at the pivot's anchor.</summary>
public sealed class SymbolAnnotationNode : SceneNode<SymbolAnnotation>, IChildNode
{
    /// <summary>
    /// ToObjectDef reads this copy, not the native object, so the two must be kept in step.
    /// </summary>
    private string _imageKey;

    public SymbolAnnotationNode(PivotAnnotationNode parent, string imageKey)
        : base(new SymbolAnnotation(parent.Native, imageKey), parent) { _imageKey = imageKey; }

    public string ImageKey
    {
        get => _imageKey;
        // The field is set before the native call, so the next serialization always writes the
        // most recently assigned key.
        set { _imageKey = value; Native.SetImage(value); }
    }

    public override NodeDef ToObjectDef() =>
        new NodeDef
        {
            Type  = "SymbolAnnotationNode",
            Props = new JsonObject { ["imageKey"] = _imageKey },
            Paint = Paint,
        };

    /// <summary>
    /// Any parent that is not a PivotAnnotationNode makes this throw NotSupportedException, with
    /// the parent's type name in the message.
    /// </summary>
    public static SceneNode FromObjectDef(SceneNode parent, NodeDef def) =>
        new SymbolAnnotationNode((parent as PivotAnnotationNode)
            ?? throw new NotSupportedException("SymbolAnnotationNode requires PivotAnnotationNode. Got: " + parent.GetType().Name),
            def.Props.S("imageKey"));
}
