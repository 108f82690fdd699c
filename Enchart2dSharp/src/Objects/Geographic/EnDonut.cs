/*
 * Wraps a native ring (donut) defined by a center, an outer radius and an inner radius. Both
 * public constructors give the base a factory that calls the layer-level or object-level create
 * function. Each accessor forwards to a donut_ function on this.Handle. Both radii are stored and
 * read in native code only. Each radius is changed by its own call, with no managed check between
 * the two.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 环形对象
/// </summary>
public class EnDonut : EnObject
{
    #region --  获取对象类型  --

    /// <summary>
    /// Lets code holding an EnObject recognise this as a donut without a type test.
    /// </summary>
    public override EnObjectType Type => EnObjectType.Donut;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// Layer form: outer_radius precedes inner_radius in both the signature and the native call.
    /// </summary>
    public EnDonut(EnMapLayer layer, double lon, double lat, double outer_radius, double inner_radius)
        : base(layer, () => Enchart2dApi.donut_create_donut_layer(layer.Handle, lon, lat, outer_radius, inner_radius))
    {
    }

    /// <summary>
    /// Child form under parent.Handle, with the same argument order.
    /// </summary>
    public EnDonut(EnObject parent, double lon, double lat, double outer_radius, double inner_radius)
        : base(parent, () => Enchart2dApi.donut_create_donut_object(parent.Handle, lon, lat, outer_radius, inner_radius))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnDonut(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  基础属性  --

    /// <summary>
    /// 设置Donut的中心点坐标 - 对于Map环形来说，单位为经纬度；而对于LayerView图层上的环形来说，单位为视图图层投影坐标
    /// </summary>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    public void SetCenter(double lon, double lat)
    {
        Enchart2dApi.donut_set_center(this.Handle, lon, lat);
    }

    /// <summary>
    /// 获取Donut的中心点坐标 - 对于Map环形来说，单位为经纬度；而对于LayerView图层上的环形来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>Donut的中心点坐标(经度，纬度)</returns>
    public EnLonLat GetCenter()
    {
        double lon = 0, lat = 0;
        // Coordinates start at 0 and are overwritten through ref.
        Enchart2dApi.donut_get_center(this.Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置Donut外圆半径 - 对于Map环形来说，单位为米；而对于LayerView图层上的环形来说，单位为视图图层投影坐标
    /// 注意：半径大小设置可能会因为缩放限制而限制约束
    /// </summary>
    /// <param name="outerRadius">Donut外圆半径大小</param>
    public void SetOuterRadius(double outerRadius)
    {
        // Only the outer edge changes; the inner radius stays as set, and nothing here stops the
        // outer radius from falling below it.
        Enchart2dApi.donut_set_outer_radius(this.Handle, outerRadius);
    }

    /// <summary>
    /// 获取Donut外圆半径
    /// </summary>
    /// <returns>Donut外圆半径</returns>
    public double GetOuterRadius()
    {
        return Enchart2dApi.donut_get_outer_radius(this.Handle);
    }

    /// <summary>
    /// 设置Donut内圆半径 - 对于Map环形来说，单位为米；而对于LayerView图层上的环形来说，单位为视图图层投影坐标
    /// 注意：半径大小设置可能会因为缩放限制而限制约束
    /// </summary>
    /// <param name="innerRadius">Donut内圆半径大小</param>
    public void SetInnerRadius(double innerRadius)
    {
        // Independent of SetOuterRadius; to resize the ring, call both setters.
        Enchart2dApi.donut_set_inner_radius(this.Handle, innerRadius);
    }

    /// <summary>
    /// 获取Donut内圆半径
    /// </summary>
    /// <returns>Donut内圆半径</returns>
    public double GetInnerRadius()
    {
        return Enchart2dApi.donut_get_inner_radius(this.Handle);
    }

    #endregion --  基础属性  --
}
