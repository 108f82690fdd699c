/*
 * Wraps a native arrow drawn from a start point to an end point. Its head size and stem thickness
 * are styled apart from the line width. Both public constructors give the base a factory that
 * splits the two EnLonLat values into four doubles for the native create call. Every accessor then
 * forwards to an arrow_ function on this.Handle. Getters rebuild an EnLonLat from coordinates read
 * back through ref parameters.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 箭头图形对象
/// </summary>
public class EnArrow : EnObject
{
    #region --  获取对象类型  --

    public override EnObjectType Type => EnObjectType.Arrow;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// Layer-level creation: the arguments are passed in start lon, start lat, end lon, end lat
    /// order, matching the native parameter list.
    /// </summary>
    public EnArrow(EnMapLayer layer, EnLonLat start, EnLonLat end)
        : base(layer, () => Enchart2dApi.arrow_create_arrow_layer(layer.Handle, start.Lon, start.Lat, end.Lon, end.Lat))
    {
    }

    /// <summary>
    /// Child creation under parent.Handle, with the same four-double argument order as the layer
    /// form.
    /// </summary>
    public EnArrow(EnObject parent, EnLonLat start, EnLonLat end)
        : base(parent, () => Enchart2dApi.arrow_create_arrow_object(parent.Handle, start.Lon, start.Lat, end.Lon, end.Lat))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnArrow(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  基础属性  --

    /// <summary>
    /// 设置箭头起始位置点经纬度
    /// </summary>
    /// <param name="start">起始位置点经纬度</param>
    public void SetStart(EnLonLat start)
    {
        // The EnLonLat is unpacked into separate lon and lat arguments; the end point is set only
        // through SetEnd.
        Enchart2dApi.arrow_set_start(this.Handle, start.Lon, start.Lat);
    }

    /// <summary>
    /// 获取箭头起始位置点经纬度
    /// </summary>
    /// <returns>起始位置点经纬度</returns>
    public EnLonLat GetStart()
    {
        double lon = 0, lat = 0;
        // lon and lat start at 0 and are filled by the native call through ref before the struct
        // is built.
        Enchart2dApi.arrow_get_start(this.Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置箭头结束位置点经纬度
    /// </summary>
    /// <param name="end">箭头结束位置点经纬度</param>
    public void SetEnd(EnLonLat end)
    {
        Enchart2dApi.arrow_set_end(this.Handle, end.Lon, end.Lat);
    }

    /// <summary>
    /// 获取箭头结束位置点经纬度
    /// </summary>
    /// <returns>箭头结束位置点经纬度</returns>
    public EnLonLat GetEnd()
    {
        double lon = 0, lat = 0;
        Enchart2dApi.arrow_get_end(this.Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置箭头高度 - 设置箭头前端高度大小，此高度与线条宽度无关
    /// </summary>
    /// <param name="headWidth">箭头高度</param>
    public void SetHeadWidth(float headWidth)
    {
        // Head sizes are float while coordinates are double; the value is handed over without a
        // range check, so zero or negative sizes go to native code as given.
        Enchart2dApi.arrow_set_head_width(this.Handle, headWidth);
    }

    /// <summary>
    /// 获取箭头高度 - 获取箭头前端高度大小，此高度与线条宽度无关
    /// </summary>
    /// <returns>箭头高度</returns>
    public float GetHeadWidth()
    {
        return Enchart2dApi.arrow_get_head_width(this.Handle);
    }

    /// <summary>
    /// 设置箭头宽度 - 设置箭头前端宽度大小，此宽度与线条宽度无关，为箭头所占的整体宽度
    /// </summary>
    /// <param name="headHeight">箭头宽度</param>
    public void SetHeadHeight(float headHeight)
    {
        Enchart2dApi.arrow_set_head_height(this.Handle, headHeight);
    }

    /// <summary>
    /// 获取箭头宽度 - 获取箭头前端宽度大小，此宽度与线条宽度无关，为箭头所占的整体宽度
    /// </summary>
    /// <returns>箭头宽度</returns>
    public float GetHeadHeight()
    {
        return Enchart2dApi.arrow_get_head_height(this.Handle);
    }

    /// <summary>
    /// 设置箭头杆宽度 - 设置起始结束点到箭头之间连接线的宽度
    /// </summary>
    /// <param name="stemThick">箭头杆宽度</param>
    public void SetStemThick(float stemThick)
    {
        // Stem thickness is independent of the head sizes above; each of the three is set by its
        // own native call.
        Enchart2dApi.arrow_set_stem_thick(this.Handle, stemThick);
    }

    /// <summary>
    /// 获取箭头杆宽度 - 获取起始结束点到箭头之间连接线的宽度
    /// </summary>
    /// <returns>箭头杆宽度</returns>
    public float GetStemThick()
    {
        // Reads the current native value rather than a cached copy, so it reflects any adjustment
        // made in native code.
        return Enchart2dApi.arrow_get_stem_thick(this.Handle);
    }

    #endregion --  基础属性  --
}
