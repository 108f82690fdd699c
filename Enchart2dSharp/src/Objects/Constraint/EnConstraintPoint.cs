/*
 * Wraps a native point constraint bound to one coordinate-providing object, on a map layer or
 * under a parent object. Each public constructor gives the base a lambda that calls the matching
 * native create function, passing either 0 or the object's id. The internal constructor adopts an
 * existing handle and id.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Constraint;

/// <summary>
/// 点约束对象
/// </summary>
public sealed class EnConstraintPoint : EnUnaryConstraintObject
{
    /// <summary>
    /// Identifies this wrapper as a point constraint through the shared object-type enum.
    /// </summary>
    public override EnObjectType Type => EnObjectType.ConstraintPoint;

    /// <summary>
    /// 创建点约束对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    public EnConstraintPoint(EnMapLayer layer) : base(layer, () =>
    {
        return Enchart2dApi.constraint_point_create_constraint_point_layer(layer.Handle, 0);
    })
    {

    }

    /// <summary>
    /// 创建点约束对象
    /// </summary>
    /// <param name="parent">父对象</param>
    public EnConstraintPoint(EnObject parent) : base(parent, () =>
    {
        // Works like the layer form, but the parent object's handle is passed, so the constraint
        // is created under that object.
        return Enchart2dApi.constraint_point_create_constraint_point_object(parent.Handle, 0);
    })
    { 

    }

    /// <summary>
    /// 创建点约束对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    /// <param name="obj">约束坐标提供对象</param>
    public EnConstraintPoint(EnMapLayer layer, EnObject obj) : base(layer, () =>
    {
        return Enchart2dApi.constraint_point_create_constraint_point_layer(layer.Handle, obj.Id);
    })
    {

    }

    /// <summary>
    /// 创建点约束对象
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="obj">约束坐标提供对象</param>
    public EnConstraintPoint(EnObject parent, EnObject obj) : base(parent, () =>
    {
        return Enchart2dApi.constraint_point_create_constraint_point_object(parent.Handle, obj.Id);
    })
    {
            
    }

    internal EnConstraintPoint(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
            
    }
}
