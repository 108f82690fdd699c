namespace Enchart2dSharp.Objects.Relative;

using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Objects.Base;

/// <summary>
/// 相对圆形对象
/// </summary>
public class EnRelativeCircle : EnObject
{
    /// <summary>
    /// Circle approximated by numPoints points; the default is 64.
    /// </summary>
    public override EnObjectType Type { get => EnObjectType.RelativeCircle; }
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="layer">图层</param>
    /// <param name="bearing">相对于当前位置的方位角, 单位: 弧度</param>
    /// <param name="distance">相对于当前位置的距离</param>
    /// <param name="radius">半径</param>
    /// <param name="numPoints">点数</param>
    public EnRelativeCircle(EnMapLayer layer, double bearing, double distance, double radius, int numPoints = 64)
        : base(layer, () => Enchart2dApi.relative_circle_create_relative_circle_layer(layer.Handle, bearing, distance, radius, numPoints))
    {
    }
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="parent">父结点</param>
    /// <param name="bearing">相对于当前位置的方位角, 单位: 弧度</param>
    /// <param name="distance">相对于当前位置的距离</param>
    /// <param name="radius">半径</param>
    /// <param name="numPoints">点数</param>
    public EnRelativeCircle(EnObject parent, double bearing, double distance, double radius, int numPoints = 64)
        : base(parent, () => Enchart2dApi.relative_circle_create_relative_circle_object(parent.Handle, bearing, distance, radius, numPoints))
    {
    }

    /// <summary>
    /// Adopts an existing native circle by handle and id.
    /// </summary>
    internal EnRelativeCircle(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    /// <summary>
    /// 设置圆心
    /// </summary>
    /// <param name="bearing">方位角</param>
    /// <param name="distance">距离</param>
    public void SetCenter(double bearing, double distance) => Enchart2dApi.relative_circle_set_center(Handle, bearing, distance);

    /// <summary>
    /// 获取圆心
    /// </summary>
    public EnBearingDistance GetCenter()
    {
        // Zero bearing and distance are returned if the native getter leaves them unset.
        double bearing = 0, distance = 0;
        Enchart2dApi.relative_circle_get_center(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    /// <summary>
    /// 设置半径
    /// </summary>
    /// <param name="radius">半径</param>
    public void SetRadius(double radius) => Enchart2dApi.relative_circle_set_radius(Handle, radius);

    /// <summary>
    /// 获取半径
    /// </summary>
    /// <returns>半径</returns>
    public double GetRadius() => Enchart2dApi.relative_circle_get_radius(Handle);
}
