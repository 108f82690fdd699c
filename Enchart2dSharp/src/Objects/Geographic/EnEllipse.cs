/*
 * Wraps a native ellipse given by a center, a width, a height and a rotation. The public
 * constructors pass the base a factory that calls the create function with numPoints. Each
 * accessor forwards to an ellipse_ function on this.Handle. Width, height and rotation each have
 * their own setter and getter. Setting one does not touch the others through this class.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 椭圆形对象
/// </summary>
public class EnEllipse : EnObject
{
    #region --  获取对象类型  --

    /// <summary>
    /// Lets code holding an EnObject identify this as an ellipse without a type test.
    /// </summary>
    public override EnObjectType Type => EnObjectType.Ellipse;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// Layer form: the center is given as clon and clat, followed by width and height. rotation
    /// defaults to 0 and numPoints to 64, and all of them go unchanged into the native create call.
    /// </summary>
    public EnEllipse(EnMapLayer layer, double clon, double clat, double width, double height, double rotation = 0, int numPoints = 64)
        : base(layer, () => Enchart2dApi.ellipse_create_ellipse_layer(layer.Handle, clon, clat, width, height, rotation, numPoints))
    {
    }

    /// <summary>
    /// Child form under parent.Handle, with the same arguments and defaults.
    /// </summary>
    public EnEllipse(EnObject parent, double clon, double clat, double width, double height, double rotation = 0, int numPoints = 64)
        : base(parent, () => Enchart2dApi.ellipse_create_ellipse_object(parent.Handle, clon, clat, width, height, rotation, numPoints))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnEllipse(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  基础属性  --

    /// <summary>
    /// 设置椭圆的中心点坐标 - 对于Map椭圆来说，单位为经纬度；而对于LayerView图层上的椭圆来说，单位为视图图层投影坐标
    /// </summary>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    public void SetCenter(double lon, double lat)
    {
        Enchart2dApi.ellipse_set_center(this.Handle, lon, lat);
    }

    /// <summary>
    /// 获取椭圆的中心点坐标 - 对于Map椭圆来说，单位为经纬度；而对于LayerView图层上的椭圆来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>椭圆的中心点坐标(经度，纬度)</returns>
    public EnLonLat GetCenter()
    {
        double lon = 0, lat = 0;
        // Both locals start at 0 and are filled by the native call through ref.
        Enchart2dApi.ellipse_get_center(this.Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置椭圆的宽度大小 - 对于Map椭圆来说，单位为米；而对于LayerView图层上的椭圆来说，单位为视图图层投影坐标
    /// 注意：椭圆的宽度大小设置可能会因为缩放限制而限制约束
    /// </summary>
    /// <param name="width">椭圆的宽度大小</param>
    public void SetWidth(double width)
    {
        // Width and height are separate values, so a circle-like ellipse needs both setters called
        // with the same number.
        Enchart2dApi.ellipse_set_width(this.Handle, width);
    }

    /// <summary>
    /// 获取椭圆的宽度大小 - 对于Map椭圆来说，单位为米；而对于LayerView图层上的椭圆来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>椭圆的宽度大小</returns>
    public double GetWidth()
    {
        return Enchart2dApi.ellipse_get_width(this.Handle);
    }

    /// <summary>
    /// 设置椭圆的高度大小 - 对于Map椭圆来说，单位为米；而对于LayerView图层上的椭圆来说，单位为视图图层投影坐标
    /// 注意：椭圆的高度大小设置可能会因为缩放限制而限制约束
    /// </summary>
    /// <param name="height">椭圆的高度大小</param>
    public void SetHeight(double height)
    {
        Enchart2dApi.ellipse_set_height(this.Handle, height);
    }

    /// <summary>
    /// 获取椭圆的高度大小 - 对于Map椭圆来说，单位为米；而对于LayerView图层上的椭圆来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>椭圆的高度大小</returns>
    public double GetHeight()
    {
        return Enchart2dApi.ellipse_get_height(this.Handle);
    }

    /// <summary>
    /// 设置椭圆的旋转角度
    /// </summary>
    /// <param name="rotation">椭圆的旋转角度</param>
    public void SetRotation(double rotation)
    {
        // The rotation is passed through unchanged; this class does no unit conversion or
        // normalisation, so the getter returns whatever native code stores.
        Enchart2dApi.ellipse_set_rotation(this.Handle, rotation);
    }

    /// <summary>
    /// 获取椭圆的旋转角度
    /// </summary>
    /// <returns>椭圆的旋转角度</returns>
    public double GetRotation()
    {
        return Enchart2dApi.ellipse_get_rotation(this.Handle);
    }

    #endregion --  基础属性  --
}
