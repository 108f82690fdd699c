namespace Enchart2dSharp.Objects.Relative;

using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Objects.Base;

/// <summary>
/// Arc placed by bearing and distance from its parent's reference point; the constructor's delegate
/// creates the native object.
/// </summary>
public class EnRelativeArc : EnObject
{
    public override EnObjectType Type { get => EnObjectType.RelativeArc; }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="layer">当前图层</param>
    /// <param name="bearing">相对于当前位置的方位角, 单位: 弧度</param>
    /// <param name="distance">相对于当前位置的距离</param>
    /// <param name="radius">半径</param>
    /// <param name="startBearing">起始角</param>
    /// <param name="sweepAngle">扫描角</param>
    public EnRelativeArc(EnMapLayer layer, double bearing, double distance, double radius, double startBearing, double sweepAngle)
        : base(layer, () => Enchart2dApi.relative_arc_create_relative_arc_layer(layer.Handle, bearing, distance, radius, startBearing, sweepAngle))
    {
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="parent">父结点</param>
    /// <param name="bearing">相对于当前位置的方位角, 单位: 弧度</param>
    /// <param name="distance">相对于当前位置的距离</param>
    /// <param name="radius">半径</param>
    /// <param name="startBearing">起始角</param>
    /// <param name="sweepAngle">扫描角</param>
    public EnRelativeArc(EnObject parent, double bearing, double distance, double radius, double startBearing, double sweepAngle)
        : base(parent, () => Enchart2dApi.relative_arc_create_relative_arc_object(parent.Handle, bearing, distance, radius, startBearing, sweepAngle))
    {
    }

    /// <summary>
    /// Wraps a native arc that already exists, for example one found under a parent, without
    /// creating a new one.
    /// </summary>
    internal EnRelativeArc(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    /// <summary>
    /// 设置圆心
    /// </summary>
    /// <param name="bearing">方位角</param>
    /// <param name="distance">距离</param>
    public void SetCenter(double bearing, double distance) => Enchart2dApi.relative_arc_set_center(Handle, bearing, distance);

    /// <summary>
    /// 获取圆心
    /// </summary>
    public EnBearingDistance GetCenter()
    {
        // Zeros are returned if the native getter writes nothing.
        double bearing = 0, distance = 0;
        Enchart2dApi.relative_arc_get_center(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    /// <summary>
    /// 设置半径
    /// </summary>
    /// <param name="radius">半径</param>
    public void SetRadius(double radius) => Enchart2dApi.relative_arc_set_radius(Handle, radius);

    /// <summary>
    /// 获取半径
    /// </summary>
    /// <returns>半径</returns>
    public double GetRadius() => Enchart2dApi.relative_arc_get_radius(Handle);

    /// <summary>
    /// 设置起始角
    /// </summary>
    /// <param name="startBearing">起始角</param>
    public void SetStartBearing(double startBearing) => Enchart2dApi.relative_arc_set_start_bearing(Handle, startBearing);

    /// <summary>
    /// 获取起始角
    /// </summary>
    /// <returns>起始角</returns>
    public double GetStartBearing() => Enchart2dApi.relative_arc_get_start_bearing(Handle);

    /// <summary>
    /// 设置角度
    /// </summary>
    /// <param name="sweepAngle">角度</param>
    public void SetSweepAngle(double sweepAngle) => Enchart2dApi.relative_arc_set_sweep_angle(Handle, sweepAngle);

    /// <summary>
    /// 获取角度
    /// </summary>
    /// <returns>角度</returns>
    public double GetSweepAngle() => Enchart2dApi.relative_arc_get_sweep_angle(Handle);
}
