/*
 * Wraps a native straight line from a start point to an end point, with sized ends at the head and
 * the tail. Both public constructors hand the base a factory that splits the two EnLonLat values
 * into doubles for the native create call. Each accessor forwards to a line_ function on
 * this.Handle. Each end size is a width and height pair, set in one call and read back as a named
 * tuple.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 直线图形对象
/// </summary>
public class EnLine : EnObject
{
    #region --  获取对象类型  --

    /// <summary>
    /// Lets code holding an EnObject identify this as a line without a type test.
    /// </summary>
    public override EnObjectType Type => EnObjectType.Line;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// Layer form: the arguments go in start lon, start lat, end lon, end lat order.
    /// </summary>
    public EnLine(EnMapLayer layer, EnLonLat start, EnLonLat end)
        : base(layer, () => Enchart2dApi.line_create_line_layer(layer.Handle, start.Lon, start.Lat, end.Lon, end.Lat))
    {
    }

    /// <summary>
    /// Child form under parent.Handle, with the same order.
    /// </summary>
    public EnLine(EnObject parent, EnLonLat start, EnLonLat end)
        : base(parent, () => Enchart2dApi.line_create_line_object(parent.Handle, start.Lon, start.Lat, end.Lon, end.Lat))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnLine(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  基础属性  --

    /// <summary>
    /// 设置直线起始位置点经纬度
    /// </summary>
    /// <param name="start">起始位置点经纬度</param>
    public void SetStart(EnLonLat start)
    {
        Enchart2dApi.line_set_start(this.Handle, start.Lon, start.Lat);
    }

    /// <summary>
    /// 获取直线起始位置点经纬度
    /// </summary>
    /// <returns>起始位置点经纬度</returns>
    public EnLonLat GetStart()
    {
        double lon = 0, lat = 0;
        // lon and lat default to 0 and are filled through ref.
        Enchart2dApi.line_get_start(this.Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置直线结束位置点经纬度
    /// </summary>
    /// <param name="end">直线结束位置点经纬度</param>
    public void SetEnd(EnLonLat end)
    {
        Enchart2dApi.line_set_end(this.Handle, end.Lon, end.Lat);
    }

    /// <summary>
    /// 获取直线结束位置点经纬度
    /// </summary>
    /// <returns>直线结束位置点经纬度</returns>
    public EnLonLat GetEnd()
    {
        double lon = 0, lat = 0;
        Enchart2dApi.line_get_end(this.Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置箭头端位置矩形长度和宽度
    /// </summary>
    /// <param name="width">箭头端位置矩形长度</param>
    /// <param name="height">箭头端位置矩形宽度</param>
    public void SetHeadEnd(float width, float height)
    {
        // Width and height are set together in one native call; there is no setter for only one of
        // them.
        Enchart2dApi.line_set_head_end(this.Handle, width, height);
    }

    /// <summary>
    /// 获取箭头端位置矩形长度和宽度
    /// </summary>
    /// <returns>箭头端位置矩形长度和宽度</returns>
    public (float Width, float Height) GetHeadEnd()
    {
        float width = 0, height = 0;
        // Both floats start at 0 and are filled through ref, then returned as a (Width, Height)
        // tuple in the same order as SetHeadEnd takes them.
        Enchart2dApi.line_get_head_end(this.Handle, ref width, ref height);
        return (width, height);
    }

    /// <summary>
    /// 设置尾部位置矩形长度和宽度
    /// </summary>
    /// <param name="width">尾部位置矩形长度</param>
    /// <param name="height">尾部位置矩形宽度</param>
    public void SetTailEnd(float width, float height)
    {
        // The tail end is kept apart from the head end; setting one leaves the other as it was.
        Enchart2dApi.line_set_tail_end(this.Handle, width, height);
    }

    /// <summary>
    /// 获取尾部位置矩形长度和宽度
    /// </summary>
    /// <returns>尾部位置矩形长度和宽度</returns>
    public (float Width, float Height) GetTailEnd()
    {
        float width = 0, height = 0;
        // Same ref-fill pattern as GetHeadEnd, for the tail.
        Enchart2dApi.line_get_tail_end(this.Handle, ref width, ref height);
        return (width, height);
    }

    #endregion --  基础属性  --
}
