namespace Enchart2dSharp.Objects.Relative;

using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Objects.Base;

/// <summary>
/// 相对扇环对象
/// </summary>
public class EnRelativeBlockArc : EnObject
{
    /// <summary>
    /// Ring sector bounded by two radii between a start bearing and a sweep.
    /// </summary>
    public override EnObjectType Type { get => EnObjectType.RelativeBlockArc; }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="layer">图层</param>
    /// <param name="bearing">相对于当前位置的方位角, 单位: 弧度</param>
    /// <param name="distance">相对于当前位置的距离</param>
    /// <param name="outerRadius">外半径</param>
    /// <param name="innerRadius">内半径</param>
    /// <param name="startBearing">起始弧度</param>
    /// <param name="sweepAngle">扫描弧度</param>
    public EnRelativeBlockArc(EnMapLayer layer, double bearing, double distance, double outerRadius, double innerRadius, double startBearing, double sweepAngle)
        : base(layer, () => Enchart2dApi.relative_block_create_relative_block_arc_layer(layer.Handle, bearing, distance, outerRadius, innerRadius, startBearing, sweepAngle))
    {
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="parent">父结点</param>
    /// <param name="bearing">相对于当前位置的方位角, 单位: 弧度</param>
    /// <param name="distance">相对于当前位置的距离</param>
    /// <param name="outerRadius">外半径</param>
    /// <param name="innerRadius">内半径</param>
    /// <param name="startBearing">起始弧度</param>
    /// <param name="sweepAngle">扫描弧度</param>
    public EnRelativeBlockArc(EnObject parent, double bearing, double distance, double outerRadius, double innerRadius, double startBearing, double sweepAngle)
        : base(parent, () => Enchart2dApi.relative_block_create_relative_block_arc_object(parent.Handle, bearing, distance, outerRadius, innerRadius, startBearing, sweepAngle))
    {
    }

    /// <summary>
    /// Adopts an existing native ring sector by handle and id.
    /// </summary>
    internal EnRelativeBlockArc(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    /// <summary>
    /// 设置扇环圆心
    /// </summary>
    /// <param name="bearing">方位角</param>
    /// <param name="distance">距离</param>
    public void SetCenter(double bearing, double distance) => Enchart2dApi.relative_block_arc_set_center(Handle, bearing, distance);

    /// <summary>
    /// 获取扇环圆心
    /// </summary>
    public EnBearingDistance GetCenter()
    {
        // Zeros are returned when the native getter writes nothing.
        double bearing = 0, distance = 0;
        Enchart2dApi.relative_block_arc_get_center(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    /// <summary>
    /// 设置外半径
    /// </summary>
    /// <param name="outerRadius">外半径</param>
    public void SetOuterRadius(double outerRadius) => Enchart2dApi.relative_block_arc_set_outer_radius(Handle, outerRadius);

    /// <summary>
    /// 获取外半径
    /// </summary>
    /// <returns>外半径</returns>
    public double GetOuterRadius() => Enchart2dApi.relative_block_arc_get_outer_radius(Handle);

    /// <summary>
    /// 设置内半径
    /// </summary>
    /// <param name="innerRadius">内半径</param>
    public void SetInnerRadius(double innerRadius) => Enchart2dApi.relative_block_arc_set_inner_radius(Handle, innerRadius);

    /// <summary>
    /// 获取内半径
    /// </summary>
    public double GetInnerRadius() => Enchart2dApi.relative_block_arc_get_inner_radius(Handle);

    /// <summary>
    /// 设置起始弧度
    /// </summary>
    /// <param name="startAngle">起始弧度</param>
    public void SetStartBearing(double startAngle) => Enchart2dApi.relative_block_arc_set_start_bearing(Handle, startAngle);

    /// <summary>
    /// 获取起始弧度
    /// </summary>
    /// <returns>起始弧度</returns>
    public double GetStartBearing() => Enchart2dApi.relative_block_arc_get_start_bearing(Handle);
    /// <summary>
    /// 设置扫描弧度
    /// </summary>
    /// <param name="sweepAngle">扫描弧度</param>
    public void SetSweepAngle(double sweepAngle) => Enchart2dApi.relative_block_arc_set_sweep_angle(Handle, sweepAngle);

    /// <summary>
    /// 获取扫描弧度
    /// </summary>
    /// <returns>扫描弧度</returns>
    public double GetSweepAngle() => Enchart2dApi.relative_block_arc_get_sweep_angle(Handle);
}
