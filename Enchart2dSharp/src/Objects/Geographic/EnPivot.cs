/*
 * Wraps a native pivot point that has only a position. Both public constructors pass the base a
 * factory that calls the create function with the center. SetCenter and GetCenter forward to the
 * native pivot coordinate functions on this.Handle.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 枢轴点
/// </summary>
public class EnPivot : EnObject
{
    #region --  获取对象类型  --

    /// <summary>
    /// Lets code holding an EnObject identify this as a pivot without a type test.
    /// </summary>
    public override EnObjectType Type => EnObjectType.Pivot;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// Layer form, taking the position as clon and clat.
    /// </summary>
    public EnPivot(EnMapLayer layer, double clon, double clat)
        : base(layer, () => Enchart2dApi.pivot_create_pivot_layer(layer.Handle, clon, clat))
    {
    }

    public EnPivot(EnObject parent, double clon, double clat)
        : base(parent, () => Enchart2dApi.pivot_create_pivot_object(parent.Handle, clon, clat))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnPivot(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  枢轴点属性  --

    /// <summary>
    /// 设置枢轴点中心坐标 - 对于Map枢轴点来说，单位为经纬度；而对于LayerView图层上的枢轴点来说，单位为视图图层投影坐标
    /// </summary>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    public void SetCenter(double lon, double lat)
    {
        // The public name says center, but the native call it forwards to is the coordinate
        // setter; both refer to the one position.
        Enchart2dApi.pivot_set_coordinate(this.Handle, lon, lat);
    }

    /// <summary>
    /// 获取枢轴点中心坐标 - 对于Map枢轴点来说，单位为经纬度；而对于LayerView图层上的枢轴点来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>坐标</returns>
    public EnLonLat GetCenter()
    {
        double lon = 0, lat = 0;
        // lon and lat start at 0 and are filled through ref; the target-typed new builds the
        // EnLonLat.
        Enchart2dApi.pivot_get_coordinate(this.Handle, ref lon, ref lat);
        return new(lon, lat);
    }

    #endregion --  枢轴点属性  --
}
