/*
 * Wraps a native pivot constraint that takes its coordinate from a single object, created on a map
 * layer or under a parent object. Public constructors supply the base with a lambda that calls the
 * layer or object native create function with that object's id. The internal constructor wraps an
 * existing handle and id.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Constraint;

/// <summary>
/// 支点约束对象
/// </summary>
public sealed class EnConstraintPivot : EnUnaryConstraintObject
{
    public override EnObjectType Type => EnObjectType.ConstraintPivot;
    
    /// <summary>
    /// 创建支点约束对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    public EnConstraintPivot(EnMapLayer layer) : base(layer, () =>
    {
        // Without a coordinate-providing object, an id of 0 is passed.
        return Enchart2dApi.constraint_pivot_create_constraint_pivot_layer(layer.Handle, 0);
    })
    {

    }

    /// <summary>
    /// 创建支点约束对象
    /// </summary>
    /// <param name="parent">父对象</param>
    public EnConstraintPivot(EnObject parent) : base(parent, () =>
    {
        return Enchart2dApi.constraint_pivot_create_constraint_pivot_object(parent.Handle, 0);
    })
    {

    }

    /// <summary>
    /// 创建支点约束对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    /// <param name="obj">约束坐标提供对象</param>
    public EnConstraintPivot(EnMapLayer layer, EnObject obj) : base(layer, () =>
    {
        // Only obj.Id is sent, and it is read when the initializer runs.
        return Enchart2dApi.constraint_pivot_create_constraint_pivot_layer(layer.Handle, obj.Id);
    })
    {

    }

    /// <summary>
    /// 创建支点约束对象
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="obj">约束坐标提供对象</param>
    public EnConstraintPivot(EnObject parent, EnObject obj) : base(parent, () =>
    {
        return Enchart2dApi.constraint_pivot_create_constraint_pivot_object(parent.Handle, obj.Id);
    })
    {
            
    }

    /// <summary>
    /// No create call is made here: the handle and id come from an existing native object.
    /// </summary>
    internal EnConstraintPivot(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
            
    }
}
