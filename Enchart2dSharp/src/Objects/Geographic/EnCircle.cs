/*
 * Wraps a native circle given by a center and a radius. The public constructors hand the base a
 * factory that calls the native create function with numPoints, and the accessors forward center
 * and radius reads and writes to circle_ functions on this.Handle.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 圆形对象
/// </summary>
public class EnCircle : EnObject
{
    #region --  获取对象类型  --

    public override EnObjectType Type => EnObjectType.Circle;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// numPoints defaults to 64 and is passed unchanged into the create call; it cannot be changed
    /// afterwards through this class.
    /// </summary>
    public EnCircle(EnMapLayer layer, double lon, double lat, double radius, int numPoints = 64)
        : base(layer, () => Enchart2dApi.circle_create_circle_layer(layer.Handle, lon, lat, radius, numPoints))
    {
    }

    /// <summary>
    /// Child form under parent.Handle; same arguments and default as the layer form.
    /// </summary>
    public EnCircle(EnObject parent, double lon, double lat, double radius, int numPoints = 64)
        : base(parent, () => Enchart2dApi.circle_create_circle_object(parent.Handle, lon, lat, radius, numPoints))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnCircle(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  基础属性  --

    /// <summary>
    /// 设置圆心的坐标，对于Map来说，单位为经纬度；而对于LayerView图层上的图对象来说，单位为视图图层投影坐标
    /// </summary>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    public void SetCenter(double lon, double lat)
    {
        Enchart2dApi.circle_set_center(this.Handle, lon, lat);
    }

    /// <summary>
    /// 获取圆心的坐标 - 对于Map来说，单位为经纬度；而对于LayerView图层上的图对象来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>圆心坐标(经度，纬度)</returns>
    public EnLonLat GetCenter()
    {
        double lon = 0, lat = 0;
        // lon and lat start at 0 and are filled through ref.
        Enchart2dApi.circle_get_center(this.Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置圆的半径大小 - 对于Map来说，单位为米；而对于LayerView图层上的图对象来说，单位为视图图层投影坐标
    /// 注意：半径大小设置可能会因为缩放限制而限制约束
    /// </summary>
    /// <param name="radius">半径大小</param>
    public void SetRadius(double radius)
    {
        // Forwarded without a managed check, so the value read back may differ if native code
        // enforces a limit.
        Enchart2dApi.circle_set_radius(this.Handle, radius);
    }

    /// <summary>
    /// 获取圆半径
    /// </summary>
    /// <returns>圆半径</returns>
    public double GetRadius()
    {
        return Enchart2dApi.circle_get_radius(this.Handle);
    }

    #endregion --  基础属性  --
}
