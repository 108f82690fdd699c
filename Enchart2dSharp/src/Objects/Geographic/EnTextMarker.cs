using Enchart2dSharp.Extension;
using System.Text;
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 文本标记
/// </summary>
public class EnTextMarker : EnObject
{
    public override EnObjectType Type => EnObjectType.TextMarker;

    /// <summary>
    /// 创建文本标签对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    /// <param name="text">文本</param>
    public EnTextMarker(EnMapLayer layer, double lon, double lat, string text) : base(layer, () =>
    {
        // The text is passed to the native side as UTF-8 bytes at creation.
        return Enchart2dApi.text_marker_create_text_marker_layer(layer.Handle, lon, lat, text.ToNativeUtf8());
    })
    {

    }

    /// <summary>
    /// 创建文本标签对象
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    /// <param name="text">文本</param>
    public EnTextMarker(EnObject parent, double lon, double lat, string text) : base(parent, () =>
    {
        return Enchart2dApi.text_marker_create_text_marker_object(parent.Handle, lon, lat, text.ToNativeUtf8());
    })
    {

    }

    /// <summary>
    /// Adopts an existing native text marker by handle and id without creating a new one.
    /// </summary>
    internal EnTextMarker(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {

    }

    /// <summary>
    /// 设置坐标
    /// </summary>
    /// <param name="lon">经度</param>
    /// <param name="lat">纬度</param>
    public void SetCoordinate(double lon, double lat) => Enchart2dApi.text_marker_set_coordinate(Handle, lon, lat);

    /// <summary>
    /// 获取坐标
    /// </summary>
    /// <returns>坐标</returns>
    public EnLonLat GetCoordinate()
    {
        double lon = 0, lat = 0;
        Enchart2dApi.text_marker_get_coordinate(Handle, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// 设置文本
    /// </summary>
    /// <param name="text">文本</param>
    public void SetText(string text) => Enchart2dApi.text_marker_set_text(Handle, text.ToNativeUtf8());

    /// <summary>
    /// 获取文本
    /// </summary>
    /// <param name="encoding">字符串编码，默认为UTF-8</param>
    /// <returns>文本</returns>
    public string GetText(Encoding encoding = null)
    {
        var length = 0;
        // The first call, with a null buffer, only asks for the byte length; the second call fills
        // the buffer.
        Enchart2dApi.text_marker_get_text(Handle, null, ref length);
        using var array = new PooledArray<byte>(length);
        Enchart2dApi.text_marker_get_text(Handle, array.Array, ref length);
        // Decodes exactly length bytes and strips trailing NULs; UTF-8 is used when no encoding is
        // given.
        return encoding is null
            ? Encoding.UTF8.GetString(array.Array, 0, length).TrimEnd('\0')
            : encoding.GetString(array.Array, 0, length).TrimEnd('\0');
    }

    /// <summary>
    /// 设置字体族
    /// </summary>
    /// <param name="fontFamily">字体族</param>
    public void SetFontFamily(string fontFamily) => Enchart2dApi.text_marker_set_font_family(Handle, fontFamily.ToNativeUtf8());

    /// <summary>
    /// 获取字体族
    /// </summary>
    /// <param name="encoding">字符串编码，默认为UTF-8</param>
    /// <returns>字体族</returns>
    public string GetFontFamily(Encoding encoding = null)
    {
        var length = 0;
        // Same two-call length query as the text, applied to the font family name.
        Enchart2dApi.text_marker_get_font_family(Handle, null, ref length);
        using var array = new PooledArray<byte>(length);
        Enchart2dApi.text_marker_get_font_family(Handle, array.Array, ref length);
        return encoding is null
            ? Encoding.UTF8.GetString(array.Array, 0, length).TrimEnd('\0')
            : encoding.GetString(array.Array, 0, length).TrimEnd('\0');
    }

    /// <summary>
    /// 设置字体尺寸
    /// </summary>
    /// <param name="fontSize">字体尺寸</param>
    public void SetFontSize(float fontSize) => Enchart2dApi.text_marker_set_font_size(Handle, fontSize);

    /// <summary>
    /// 获取字体尺寸
    /// </summary>
    /// <returns>字体尺寸</returns>
    public float GetFontSize() => Enchart2dApi.text_marker_get_font_size(Handle);

    /// <summary>
    /// 设置文本展示的水平对齐方式
    /// </summary>
    /// <param name="align">对齐方式</param>
    public void SetTextAlign(EnTextAlign align) => Enchart2dApi.text_marker_set_text_align(Handle, (byte)align);

    /// <summary>
    /// 获取文本展示的水平对齐方式
    /// </summary>
    /// <returns>文本展示的水平对齐方式</returns>
    public EnTextAlign GetTextAlign() => (EnTextAlign)Enchart2dApi.text_marker_get_text_align(Handle);

    /// <summary>
    /// 设置文本展示的垂直对齐方式
    /// </summary>
    /// <param name="align">对齐方式</param>
    public void SetTextVerticalAlign(EnTextVerticalAlign align) =>
        Enchart2dApi.text_marker_set_text_vertical_align(Handle, (byte)align);

    /// <summary>
    /// 获取文本展示的垂直对齐方式
    /// </summary>
    /// <returns>文本展示的垂直对齐方式</returns>
    public EnTextVerticalAlign GetTextVerticalAlign() =>
        (EnTextVerticalAlign)Enchart2dApi.text_marker_get_text_vertical_align(Handle);
}
