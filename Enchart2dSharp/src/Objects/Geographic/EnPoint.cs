/*
 * Wraps a native point marker with a position and a size. The public constructors give the base a
 * factory that calls the create function with the coordinates. The accessors forward position and
 * size reads and writes to point_ functions on this.Handle.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 点对象
/// </summary>
public class EnPoint : EnObject
{
    #region --  获取对象类型  --

    /// <summary>
    /// Lets code holding an EnObject identify this as a point without a type test.
    /// </summary>
    public override EnObjectType Type => EnObjectType.Point;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// Layer form, passing lon and lat straight into the native create call.
    /// </summary>
    public EnPoint(EnMapLayer layer, double lon, double lat)
        : base(layer, () => Enchart2dApi.point_create_point_layer(layer.Handle, lon, lat))
    {
    }

    public EnPoint(EnObject parent, double lon, double lat)
        : base(parent, () => Enchart2dApi.point_create_point_object(parent.Handle, lon, lat))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnPoint(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  基础属性  --

    /// <summary>
    /// 设置点的坐标，对于Map来说，单位为经纬度；而对于LayerView图层上的图对象来说，单位为视图图层投影坐标
    /// </summary>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    public void SetCoordinate(double lon, double lat)
    {
        Enchart2dApi.point_set_coordinate(this.Handle, lon, lat);
    }

    /// <summary>
    /// 获取点的坐标 - 对于Map来说，单位为经纬度；而对于LayerView图层上的图对象来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>坐标(经度，纬度)</returns>
    public EnLonLat GetCoordinate()
    {
        double lon = 0, lat = 0;
        // Both locals start at 0 and are filled through ref before the EnLonLat is built.
        Enchart2dApi.point_get_coordinate(this.Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置点的大小
    /// </summary>
    /// <param name="size">点的大小</param>
    public void SetSize(float size)
    {
        // The size is a float passed without a range check, so zero or negative values reach
        // native code unchanged.
        Enchart2dApi.point_set_size(this.Handle, size);
    }

    /// <summary>
    /// 获取点的大小
    /// </summary>
    /// <returns>点的大小</returns>
    public float GetSize()
    {
        return Enchart2dApi.point_get_size(this.Handle);
    }

    #endregion --  基础属性  --
}
