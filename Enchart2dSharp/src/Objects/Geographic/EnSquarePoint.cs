using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 方形点
/// </summary>
public class EnSquarePoint : EnObject
{
    public override EnObjectType Type => EnObjectType.SquarePoint;

    /// <summary>
    /// 创建方形点对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    /// <param name="size">尺寸</param>
    public EnSquarePoint(EnMapLayer layer, double lon, double lat, float size) : base(layer, () =>
    {
        // Size is a float here, while the coordinates are doubles.
        return Enchart2dApi.square_point_create_square_point_layer(layer.Handle, lon, lat, size);
    })
    {

    }

    /// <summary>
    /// 创建方形点对象
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    /// <param name="size">尺寸</param>
    public EnSquarePoint(EnObject parent, double lon, double lat, float size) : base(parent, () =>
    {
        return Enchart2dApi.square_point_create_square_point_object(parent.Handle, lon, lat, size);
    })
    {

    }

    /// <summary>
    /// Adopts an existing native square point by handle and id without creating a new one.
    /// </summary>
    internal EnSquarePoint(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {

    }

    /// <summary>
    /// 设置坐标
    /// </summary>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    public void SetCoordinate(double lon, double lat) => Enchart2dApi.square_point_set_coordinate(Handle, lon, lat);

    /// <summary>
    /// 获取坐标
    /// </summary>
    /// <returns>坐标</returns>
    public EnLonLat GetCoordinate()
    {
        // Both values are written by the native call through the references; zero is only the
        // starting value.
        double lon = 0, lat = 0;
        Enchart2dApi.square_point_get_coordinate(Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置尺寸
    /// </summary>
    /// <param name="size">尺寸</param>
    public void SetSize(float size) => Enchart2dApi.square_point_set_size(Handle, size);

    /// <summary>
    /// 获取尺寸
    /// </summary>
    /// <returns>尺寸</returns>
    public float GetSize() => Enchart2dApi.square_point_get_size(Handle);
}
