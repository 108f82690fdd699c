/*
 * Wraps a native marker that draws a symbol, chosen by a string key, at a longitude/latitude with
 * separate X and Y scales. Strings go in as UTF-8 through the ToNativeUtf8 extension. The key
 * comes back through a two-call pattern that first obtains the byte length and then fills a pooled
 * buffer. Coordinates and scale are returned through ref parameters.
 */
using Enchart2dSharp.Extension;
using System.Text;
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 符号标记
/// </summary>
public class EnSymbolMarker : EnObject
{
    public override EnObjectType Type => EnObjectType.SymbolMarker;

    /// <summary>
    /// 创建符号标记对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    /// <param name="key">符号键</param>
    public EnSymbolMarker(EnMapLayer layer, double lon, double lat, string key) : base(layer, () =>
    {
        // The key is converted to native UTF-8 bytes when the initializer runs.
        return Enchart2dApi.symbol_marker_create_symbol_marker_layer(layer.Handle, lon, lat, key.ToNativeUtf8());
    })
    {

    }

    /// <summary>
    /// 创建符号标记对象
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    /// <param name="key">符号键</param>
    public EnSymbolMarker(EnObject parent, double lon, double lat, string key) : base(parent, () =>
    {
        return Enchart2dApi.symbol_marker_create_symbol_marker_object(parent.Handle, lon, lat, key.ToNativeUtf8());
    })
    {

    }

    internal EnSymbolMarker(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {

    }

    /// <summary>
    /// 设置符号
    /// </summary>
    /// <param name="key">符号键</param>
    public void SetSymbol(string key) => Enchart2dApi.symbol_marker_set_symbol(Handle, key.ToNativeUtf8());

    /// <summary>
    /// 获取符号键
    /// </summary>
    /// <param name="encoding">字符串编码，默认UTF-8</param>
    /// <returns>符号键</returns>
    public string GetSymbol(Encoding encoding = null)
    {
        var length = 0;
        // The first call, made with no buffer, is used to obtain length, which then sizes the
        // pooled buffer.
        Enchart2dApi.symbol_marker_get_symbol(Handle, null, ref length);
        using var array = new PooledArray<byte>(length);
        // The second call fills the buffer and may update length, so only that many bytes are
        // decoded.
        Enchart2dApi.symbol_marker_get_symbol(Handle, array.Array, ref length);
        // A null encoding falls back to UTF-8. Trailing '\0' characters are trimmed, so if length
        // counts a terminator, say 5 bytes for a four-letter ASCII key, the result still has four
        // characters.
        return encoding is null
            ? Encoding.UTF8.GetString(array.Array, 0, length).TrimEnd('\0')
            : encoding.GetString(array.Array, 0, length).TrimEnd('\0');
    }

    /// <summary>
    /// 设置坐标
    /// </summary>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    public void SetCoordinate(double lon, double lat) => Enchart2dApi.symbol_marker_set_coordinate(Handle, lon, lat);

    /// <summary>
    /// 获取坐标
    /// </summary>
    /// <returns>坐标</returns>
    public EnLonLat GetCoordinate()
    {
        // Both values start at 0 and are filled in by the native call through ref.
        double lon = 0, lat = 0;
        Enchart2dApi.symbol_marker_get_coordinate(Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置缩放尺寸
    /// </summary>
    /// <param name="scaleX">X轴缩放</param>
    /// <param name="scaleY">Y轴缩放</param>
    public void SetScale(double scaleX, double scaleY) => Enchart2dApi.symbol_marker_set_scale(Handle, scaleX, scaleY);

    /// <summary>
    /// 获取缩放尺寸
    /// </summary>
    /// <returns>缩放尺寸</returns>
    public (double scaleX, double scaleY) GetScale()
    {
        // Scale comes back as a named tuple with X first, then Y.
        double scaleX = 0, scaleY = 0;
        Enchart2dApi.symbol_marker_get_scale(Handle, ref scaleX, ref scaleY);
        return (scaleX, scaleY);
    }
}
