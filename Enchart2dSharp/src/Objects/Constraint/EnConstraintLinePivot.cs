/*
 * Wraps a native line-pivot constraint defined by a from object and a to object, on a map layer or
 * under a parent object. Each public constructor gives the base a lambda that calls the layer or
 * object native create function. Endpoints can be changed later through the inherited SetFrom and
 * SetTo.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Constraint;

/// <summary>
/// 线支点约束对象
/// </summary>
public sealed class EnConstraintLinePivot : EnBinaryConstraintObject
{
    public override EnObjectType Type => EnObjectType.ConstraintLinePivot;

    /// <summary>
    /// 创建线支点约束对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    public EnConstraintLinePivot(EnMapLayer layer) : base(layer, () =>
    {
        // With no endpoints given, the from and to ids are both 0.
        return Enchart2dApi.constraint_line_pivot_create_constraint_line_pivot_layer(layer.Handle, 0, 0);
    })
    {

    }

    /// <summary>
    /// 创建线支点约束对象
    /// </summary>
    /// <param name="parent">父对象</param>
    public EnConstraintLinePivot(EnObject parent) : base(parent, () =>
    {
        return Enchart2dApi.constraint_line_pivot_create_constraint_line_pivot_object(parent.Handle, 0, 0);
    })
    {

    }

    /// <summary>
    /// 创建线支点约束对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    /// <param name="from">起点</param>
    /// <param name="to">终点</param>
    public EnConstraintLinePivot(EnMapLayer layer, EnObject from, EnObject to) : base(layer, () =>
    {
        // The endpoint objects are passed by id only, in from-then-to order.
        return Enchart2dApi.constraint_line_pivot_create_constraint_line_pivot_layer(layer.Handle, from.Id, to.Id);
    })
    {

    }

    /// <summary>
    /// 创建线支点约束对象
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="from">起点</param>
    /// <param name="to">终点</param>
    public EnConstraintLinePivot(EnObject parent, EnObject from, EnObject to) : base(parent, () =>
    {
        return Enchart2dApi.constraint_line_pivot_create_constraint_line_pivot_object(parent.Handle, from.Id, to.Id);
    })
    {
            
    }

    /// <summary>
    /// Wraps an existing native object by handle and id; no create call is made.
    /// </summary>
    internal EnConstraintLinePivot(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
            
    }
}
