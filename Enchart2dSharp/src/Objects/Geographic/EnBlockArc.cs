/*
 * Wraps a native block arc, a band between an outer and an inner radius swept from a start
 * bearing. Each public constructor passes the base a factory that calls the layer-level or
 * object-level create function with the center, both radii and both angles. Each accessor
 * afterwards forwards to a block_arc_ function on this.Handle. The two radii are set through
 * separate calls. The managed code does not check that the inner radius stays below the outer one,
 * so any such rule is enforced, if at all, in native code.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 矩形弧线对象
/// 
/// 通过指定中心点，外径半径内径半径以及起始角度来绘制一条矩形弧线，可通过计算径向长度的方式来设置起始
/// 角度和扫描角度。
/// 
/// 而本对象中的 start_bearing 与 sweep_angle 两个参数却为角度，这是因为在内部实现中为方便运算，直接公开角度
/// 而非径向。
/// </summary>
public class EnBlockArc : EnObject
{
    #region --  获取对象类型  --

    /// <summary>
    /// Lets code holding an EnObject identify this as a block arc without a type test.
    /// </summary>
    public override EnObjectType Type => EnObjectType.BlockArc;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// Layer form: outerRadius comes before innerRadius in both this signature and the native call,
    /// so swapping them silently swaps the band edges.
    /// </summary>
    public EnBlockArc(EnMapLayer layer, double lon, double lat, double outerRadius, double innerRadius, double startBearing, double sweepAngle)
        : base(layer, () => Enchart2dApi.block_arc_create_block_arc_layer(layer.Handle, lon, lat, outerRadius, innerRadius, startBearing, sweepAngle))
    {
    }

    /// <summary>
    /// Child form under parent.Handle, with the same argument order as the layer form.
    /// </summary>
    public EnBlockArc(EnObject parent, double lon, double lat, double outerRadius, double innerRadius, double startBearing, double sweepAngle)
        : base(parent, () => Enchart2dApi.block_arc_create_block_arc_object(parent.Handle, lon, lat, outerRadius, innerRadius, startBearing, sweepAngle))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnBlockArc(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  基础属性  --

    /// <summary>
    /// 设置矩形弧线的中心点坐标 - 对于Map矩形弧线来说，单位为经纬度；而对于LayerView图层上的矩形弧线来说，单位为视图图层投影坐标
    /// </summary>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    public void SetCenter(double lon, double lat)
    {
        Enchart2dApi.block_arc_set_center(this.Handle, lon, lat);
    }

    /// <summary>
    /// 获取矩形弧线的中心点坐标 - 对于Map矩形弧线来说，单位为经纬度；而对于LayerView图层上的矩形弧线来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>矩形弧线的中心点坐标(经度，纬度)</returns>
    public EnLonLat GetCenter()
    {
        double lon = 0, lat = 0;
        // The locals default to 0 and are replaced through ref by the native call.
        Enchart2dApi.block_arc_get_center(this.Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置矩形弧线外径半径 - 对于Map矩形弧线来说，单位为米；而对于LayerView图层上的矩形弧线来说，单位为视图图层投影坐标
    /// 注意：半径设置可能会因为缩放限制而限制其最小长度约束
    /// </summary>
    /// <param name="outerRadius">矩形弧线外径半径</param>
    public void SetOuterRadius(double outerRadius)
    {
        // Changing only the outer radius leaves the inner radius as it was; shrinking the outer
        // edge below the current inner one is not prevented here.
        Enchart2dApi.block_arc_set_outer_radius(this.Handle, outerRadius);
    }

    /// <summary>
    /// 获取矩形弧线外径半径
    /// </summary>
    /// <returns>矩形弧线外径半径</returns>
    public double GetOuterRadius()
    {
        return Enchart2dApi.block_arc_get_outer_radius(this.Handle);
    }

    /// <summary>
    /// 设置矩形弧线内径半径 - 对于Map矩形弧线来说，单位为米；而对于LayerView图层上的矩形弧线来说，单位为视图图层投影坐标
    /// 注意：半径设置可能会因为缩放限制而限制其最小长度约束
    /// </summary>
    /// <param name="innerRadius">矩形弧线内径半径</param>
    public void SetInnerRadius(double innerRadius)
    {
        // Same pass-through as the outer radius; to change both edges, call both setters, because
        // there is no combined call.
        Enchart2dApi.block_arc_set_inner_radius(this.Handle, innerRadius);
    }

    /// <summary>
    /// 获取矩形弧线内径半径
    /// </summary>
    /// <returns>矩形弧线内径半径</returns>
    public double GetInnerRadius()
    {
        return Enchart2dApi.block_arc_get_inner_radius(this.Handle);
    }

    /// <summary>
    /// 设置矩形弧线起始角度 - 角度从正北开始往东计算，范围在[0，360)，顺时针方向设置
    /// </summary>
    /// <param name="startAngle">矩形弧线起始角度</param>
    public void SetStartBearing(double startAngle)
    {
        Enchart2dApi.block_arc_set_start_bearing(this.Handle, startAngle);
    }

    /// <summary>
    /// 获取矩形弧线起始角度 - 角度从正北开始往东计算，范围在[0，360)，顺时针方向设置
    /// </summary>
    /// <returns>矩形弧线起始角度</returns>
    public double GetStartBearing()
    {
        return Enchart2dApi.block_arc_get_start_bearing(this.Handle);
    }

    /// <summary>
    /// 设置矩形弧线扫过角度 - 角度从正北开始往东计算，范围在[-270，270)，顺时针方向设置为正数，逆时针设置为负数
    /// 需注意的是，角度大于180°时，在计算过程中会取其差角。比如设置212°，实际算法中会被修改为-148°。也就是说
    /// 在同样起始角度的情况下，设置顺时针方向大于180°的扫描角度和设置逆时针方向小于180°的扫描角度，绘制出来的
    /// 图形是不一样的
    /// </summary>
    /// <param name="sweepAngle">矩形弧线角度</param>
    public void SetSweepAngle(double sweepAngle)
    {
        // The value is forwarded unchanged; reading it back through GetSweepAngle can give a
        // different, non-negative number.
        Enchart2dApi.block_arc_set_sweep_angle(this.Handle, sweepAngle);
    }

    /// <summary>
    /// 获取矩形弧线扫过角度 - 角度从正北开始往东计算，范围在[0，360)，顺时针方向设置。不存在返回负数的情况
    /// </summary>
    /// <returns>矩形弧线扫过角度</returns>
    public double GetSweepAngle()
    {
        return Enchart2dApi.block_arc_get_sweep_angle(this.Handle);
    }

    #endregion --  基础属性  --
}
