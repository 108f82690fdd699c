/*
 * Wraps a native pie slice given by a center, a radius, a start bearing and a sweep. The public
 * constructors give the base a factory that calls the layer-level or object-level create function
 * with those five values. Every accessor forwards to a pie_ function on this.Handle. No slice
 * geometry is kept on the managed side, so getters always report the native value.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 扇形对象
/// </summary>
public class EnPie : EnObject
{
    #region --  获取对象类型  --

    /// <summary>
    /// Lets code holding an EnObject identify this as a pie slice without a type test.
    /// </summary>
    public override EnObjectType Type => EnObjectType.Pie;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// Layer form: the captured arguments are passed when the base invokes the lambda, in the order
    /// center, radius, start bearing, sweep.
    /// </summary>
    public EnPie(EnMapLayer layer, double lon, double lat, double radius, double startBearing, double sweepAngle)
        : base(layer, () => Enchart2dApi.pie_create_pie_layer(layer.Handle, lon, lat, radius, startBearing, sweepAngle))
    {
    }

    /// <summary>
    /// Child form under parent.Handle, with the same argument order.
    /// </summary>
    public EnPie(EnObject parent, double lon, double lat, double radius, double startBearing, double sweepAngle)
        : base(parent, () => Enchart2dApi.pie_create_pie_object(parent.Handle, lon, lat, radius, startBearing, sweepAngle))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnPie(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  基础属性  --

    /// <summary>
    /// 设置扇形的中心点坐标 - 对于Map扇形来说，单位为经纬度；而对于LayerView图层上的扇形来说，单位为视图图层投影坐标
    /// </summary>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    public void SetCenter(double lon, double lat)
    {
        Enchart2dApi.pie_set_center(this.Handle, lon, lat);
    }

    /// <summary>
    /// 获取扇形的中心点坐标 - 对于Map扇形来说，单位为经纬度；而对于LayerView图层上的扇形来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>扇形的中心点坐标(经度，纬度)</returns>
    public EnLonLat GetCenter()
    {
        double lon = 0, lat = 0;
        // Both locals start at 0 and are overwritten through ref.
        Enchart2dApi.pie_get_center(this.Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置扇形半径 - 对于Map扇形来说，单位为米；而对于LayerView图层上的扇形来说，单位为视图图层投影坐标
    /// 注意：半径设置可能会因为缩放限制而限制其最小长度约束
    /// </summary>
    /// <param name="radius">扇形半径</param>
    public void SetRadius(double radius)
    {
        // Forwarded unchanged; any minimum-length clamp is applied in native code, so a later
        // GetRadius can differ from the value set.
        Enchart2dApi.pie_set_radius(this.Handle, radius);
    }

    /// <summary>
    /// 获取扇形半径
    /// </summary>
    /// <returns>扇形半径</returns>
    public double GetRadius()
    {
        return Enchart2dApi.pie_get_radius(this.Handle);
    }

    /// <summary>
    /// 设置扇形起始角度 - 角度从正北开始往东计算，范围在[0，360)，顺时针方向设置
    /// </summary>
    /// <param name="startAngle">扇形起始角度</param>
    public void SetStartBearing(double startAngle)
    {
        // The parameter is named startAngle but is the same bearing value that the constructor
        // takes as startBearing.
        Enchart2dApi.pie_set_start_bearing(this.Handle, startAngle);
    }

    /// <summary>
    /// 获取扇形起始角度 - 角度从正北开始往东计算，范围在[0，360)，顺时针方向设置
    /// </summary>
    /// <returns>扇形起始角度</returns>
    public double GetStartBearing()
    {
        return Enchart2dApi.pie_get_start_bearing(this.Handle);
    }

    /// <summary>
    /// 设置扇形扫过角度 - 角度从正北开始往东计算，范围在[-270，270)，顺时针方向设置为正数，逆时针设置为负数
    /// 需注意的是，角度大于180°时，在计算过程中会取其差角。比如设置212°，实际算法中会被修改为-148°。也就是说
    /// 在同样起始角度的情况下，设置顺时针方向大于180°的扫描角度和设置逆时针方向小于180°的扫描角度，绘制出来的
    /// 图形是不一样的
    /// </summary>
    /// <param name="sweepAngle">扇形角度</param>
    public void SetSweepAngle(double sweepAngle)
    {
        // The sweep is sent as given; because the getter reports only non-negative values, a
        // negative sweep read back will not equal what was set.
        Enchart2dApi.pie_set_sweep_angle(this.Handle, sweepAngle);
    }

    /// <summary>
    /// 获取扇形扫过角度 - 角度从正北开始往东计算，范围在[0，360)，顺时针方向设置。不存在返回负数的情况
    /// </summary>
    /// <returns>扇形扫过角度</returns>
    public double GetSweepAngle()
    {
        return Enchart2dApi.pie_get_sweep_angle(this.Handle);
    }

    #endregion --  基础属性  --
}
