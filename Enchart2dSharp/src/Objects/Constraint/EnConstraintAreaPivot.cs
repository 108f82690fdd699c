/*
 * Wraps a native area-pivot constraint tied to any number of objects, created on a map layer or
 * under a parent object. Each public constructor hands the base a lambda that calls the matching
 * native create function with the layer or parent handle and an id array. The internal constructor
 * wraps an existing handle and id instead.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Constraint;

/// <summary>
/// 区域支点约束
/// </summary>
public sealed class EnConstraintAreaPivot : EnNaryConstraintObject
{
    public override EnObjectType Type => EnObjectType.ConstraintAreaPivot;

    /// <summary>
    /// 创建区域支点约束约束对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    public EnConstraintAreaPivot(EnMapLayer layer) : base(layer, () =>
    {
        // With no related objects, an empty id array and a count of 0 are passed.
        return Enchart2dApi.constraint_area_pivot_create_constraint_area_pivot_layer(layer.Handle, [], 0);
    })
    {

    }

    /// <summary>
    /// 创建区域支点约束约束对象
    /// </summary>
    /// <param name="parent">父对象</param>
    public EnConstraintAreaPivot(EnObject parent) : base(parent, () =>
    {
        return Enchart2dApi.constraint_area_pivot_create_constraint_area_pivot_object(parent.Handle, [], 0);
    })
    {

    }

    /// <summary>
    /// 创建区域支点约束约束对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    /// <param name="objs">关联对象</param>
    public EnConstraintAreaPivot(EnMapLayer layer, IEnumerable<EnObject> objs) : base(layer, () =>
    {
        // The objects are reduced to their ids and enumerated here, inside the initializer. Three
        // objects give a three-element array and a count of 3.
        var ids = objs.Select(x => x.Id).ToArray();
        return Enchart2dApi.constraint_area_pivot_create_constraint_area_pivot_layer(layer.Handle, ids, ids.Length);
    })
    {

    }

    /// <summary>
    /// 创建区域支点约束约束对象
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="objs">关联对象</param>
    public EnConstraintAreaPivot(EnObject parent, IEnumerable<EnObject> objs) : base(parent, () =>
    {
        var ids = objs.Select(x => x.Id).ToArray();
        return Enchart2dApi.constraint_area_pivot_create_constraint_area_pivot_object(parent.Handle, ids, ids.Length);
    })
    {
            
    }

    internal EnConstraintAreaPivot(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
            
    }
}
