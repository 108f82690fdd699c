/*
 * Wraps a native rectangular extent bounded by minimum and maximum X and Y. The public
 * constructors give the base a factory that calls the create function with the bounds. This class
 * adds only getters, each reading one bound from native code through this.Handle.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 矩形区域对象
/// </summary>
public class EnExtent : EnObject
{
    #region --  获取对象类型  --

    /// <summary>
    /// Lets code holding an EnObject identify this as an extent without a type test.
    /// </summary>
    public override EnObjectType Type => EnObjectType.Extent;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// The argument order is minX, maxX, minY, maxY: the X range first, then the Y range, not min
    /// corner then max corner. For example, lon 100 to 110 and lat 20 to 30 is passed as (100, 110,
    /// 20, 30).
    /// </summary>
    public EnExtent(EnMapLayer layer, double minX, double maxX, double minY, double maxY)
        : base(layer, () => Enchart2dApi.extent_create_extent_layer(layer.Handle, minX, maxX, minY, maxY))
    {
    }

    /// <summary>
    /// Child form under parent.Handle, with the same X-range-then-Y-range order.
    /// </summary>
    public EnExtent(EnObject parent, double minX, double maxX, double minY, double maxY)
        : base(parent, () => Enchart2dApi.extent_create_extent_object(parent.Handle, minX, maxX, minY, maxY))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnExtent(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  基础属性  --

    /// <summary>
    /// 获取矩形最小经度 - 对于Map矩形来说，单位为经纬度；而对于LayerView图层上的矩形来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>矩形最小经度</returns>
    public double GetMinX()
    {
        // Each bound is a separate native read; there is no call that fetches all four at once.
        return Enchart2dApi.extent_get_min_x(this.Handle);
    }

    /// <summary>
    /// 获取矩形最大经度 - 对于Map矩形来说，单位为经纬度；而对于LayerView图层上的矩形来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>矩形最大经度</returns>
    public double GetMaxX()
    {
        return Enchart2dApi.extent_get_max_x(this.Handle);
    }

    /// <summary>
    /// 获取矩形最小纬度 - 对于Map矩形来说，单位为经纬度；而对于LayerView图层上的矩形来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>矩形最小纬度</returns>
    public double GetMinY()
    {
        return Enchart2dApi.extent_get_min_y(this.Handle);
    }

    /// <summary>
    /// 获取矩形最大纬度 - 对于Map矩形来说，单位为经纬度；而对于LayerView图层上的矩形来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>矩形最大纬度</returns>
    public double GetMaxY()
    {
        return Enchart2dApi.extent_get_max_y(this.Handle);
    }

    #endregion --  基础属性  --
}
