/*
 * Wraps a native arc that lives behind a handle. Each public constructor gives the base EnObject a
 * factory delegate. That delegate calls the native create function with the owner's handle, the
 * center, the radius, the start bearing and the sweep. After creation, every accessor forwards
 * straight to an arc_ function keyed by this.Handle. No arc geometry is cached on the managed
 * side, so getters always read the native value and setters pass values through with no managed
 * range check.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 弧线对象
/// 
/// 通过指定中心点，半径以及起始角度来绘制一条弧线，可通过计算径向长度的方式来设置起始角度和扫描角度。
/// 
/// 而本对象中的 start_bearing 与 sweep_angle 两个参数却为角度，这是因为在内部实现中为方便运算，直接公开角度而非径向
/// 
/// </summary>
public class EnArc : EnObject
{
    #region --  获取对象类型  --

    /// <summary>
    /// Lets code that holds a plain EnObject branch on the concrete kind without a type test.
    /// </summary>
    public override EnObjectType Type => EnObjectType.Arc;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// Map-layer form: the base receives the lambda rather than a ready handle, so the layer-level
    /// create call runs only when the base invokes it, using the captured arguments.
    /// </summary>
    public EnArc(EnMapLayer layer, double lon, double lat, double radius, double startBearing, double sweepAngle)
        : base(layer, () => Enchart2dApi.arc_create_arc_layer(layer.Handle, lon, lat, radius, startBearing, sweepAngle))
    {
    }

    /// <summary>
    /// Child form: the arc is created under parent.Handle with the object-level create call, and
    /// the same argument order as the layer form.
    /// </summary>
    public EnArc(EnObject parent, double lon, double lat, double radius, double startBearing, double sweepAngle)
        : base(parent, () => Enchart2dApi.arc_create_arc_object(parent.Handle, lon, lat, radius, startBearing, sweepAngle))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnArc(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  基础属性  --

    /// <summary>
    /// 设置弧线的中心点坐标 - 对于Map弧线来说，单位为经纬度；而对于LayerView图层上的弧线来说，单位为视图图层投影坐标
    /// </summary>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    public void SetCenter(double lon, double lat)
    {
        Enchart2dApi.arc_set_center(this.Handle, lon, lat);
    }

    /// <summary>
    /// 获取弧线的中心点坐标 - 对于Map弧线来说，单位为经纬度；而对于LayerView图层上的弧线来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>弧线的中心点坐标(经度，纬度)</returns>
    public EnLonLat GetCenter()
    {
        double lon = 0, lat = 0;
        // Both locals start at 0 and are overwritten through ref; no status is checked here, so
        // whatever the native call leaves in them is what comes back.
        Enchart2dApi.arc_get_center(this.Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置弧线半径 - 对于Map弧线来说，单位为米；而对于LayerView图层上的弧线来说，单位为视图图层投影坐标
    /// 注意：半径设置可能会因为缩放限制而限制其最小长度约束
    /// </summary>
    /// <param name="radius">弧线半径</param>
    public void SetRadius(double radius)
    {
        // Passed through as is; zero, negative or tiny radii reach native code unchanged, and any
        // minimum clamp happens there, so GetRadius may differ from the value set.
        Enchart2dApi.arc_set_radius(this.Handle, radius);
    }

    /// <summary>
    /// 获取弧线半径
    /// </summary>
    /// <returns>弧线半径</returns>
    public double GetRadius()
    {
        return Enchart2dApi.arc_get_radius(this.Handle);
    }

    /// <summary>
    /// 设置弧线起始角度 - 角度从正北开始往东计算，范围在[0，360)，顺时针方向设置
    /// </summary>
    /// <param name="startBearing">弧线起始角度</param>
    public void SetStartBearing(double startBearing)
    {
        Enchart2dApi.arc_set_start_bearing(this.Handle, startBearing);
    }

    /// <summary>
    /// 获取弧线起始角度 - 角度从正北开始往东计算，范围在[0，360)，顺时针方向设置
    /// </summary>
    /// <returns>弧线起始角度</returns>
    public double GetStartBearing()
    {
        return Enchart2dApi.arc_get_start_bearing(this.Handle);
    }

    /// <summary>
    /// 设置弧线扫过角度 - 角度从正北开始往东计算，范围在[-270，270)，顺时针方向设置为正数，逆时针设置为负数
    /// 需注意的是，角度大于180°时，在计算过程中会取其差角。比如设置212°，实际算法中会被修改为-148°。也就是说
    /// 在同样起始角度的情况下，设置顺时针方向大于180°的扫描角度和设置逆时针方向小于180°的扫描角度，绘制出来的
    /// 图形是不一样的
    /// </summary>
    /// <param name="sweepAngle">弧线角度</param>
    public void SetSweepAngle(double sweepAngle)
    {
        // The sweep reaches native code unmodified; the getter reports a non-negative value, so
        // setting -30 and reading it back cannot return -30.
        Enchart2dApi.arc_set_sweep_angle(this.Handle, sweepAngle);
    }

    /// <summary>
    /// 获取弧线扫过角度 - 角度从正北开始往东计算，范围在[0，360)，顺时针方向设置。不存在返回负数的情况
    /// </summary>
    /// <returns>弧线扫过角度</returns>
    public double GetSweepAngle()
    {
        return Enchart2dApi.arc_get_sweep_angle(this.Handle);
    }

    #endregion --  基础属性  --
}
