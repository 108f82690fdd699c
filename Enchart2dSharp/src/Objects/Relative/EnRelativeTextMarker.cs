/*
 * Wraps a native text marker placed by a bearing and a distance rather than by a coordinate. The
 * public constructors give the base a factory that converts the text with ToNativeUtf8 and calls
 * the create function. String setters convert the same way. Each string getter makes two native
 * calls: the first, with a null buffer, learns the byte count, and the second fills a pooled
 * buffer of that size. The bytes are then decoded. Alignment values cross the native boundary as
 * bytes.
 */
using Enchart2dSharp.Extension;
using Enchart2dSharp.Core;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;
using System.Text;
using Enchart2dSharp.Core.Structs;

namespace Enchart2dSharp.Objects.Relative;

/// <summary>
/// Marker that holds a bearing-and-distance offset, its text, a font family, a font size and
/// horizontal and vertical alignment, all stored in native code.
/// </summary>
public class EnRelativeTextMarker : EnObject
{
    #region --  获取对象类型  --

    public override EnObjectType Type => EnObjectType.RelativeTextMarker;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    /// <summary>
    /// Layer form: the text is converted to native UTF-8 inside the lambda, so the conversion runs
    /// when the base invokes it.
    /// </summary>
    public EnRelativeTextMarker(EnMapLayer layer, double bearing, double distance, string text)
        : base(layer, () => Enchart2dApi.relative_text_marker_create_relative_text_marker_layer(layer.Handle, bearing, distance, text.ToNativeUtf8()))
    {
    }

    public EnRelativeTextMarker(EnObject parent, double bearing, double distance, string text)
        : base(parent, () => Enchart2dApi.relative_text_marker_create_relative_text_marker_object(parent.Handle, bearing, distance, text.ToNativeUtf8()))
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnRelativeTextMarker(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  相对位置点属性  --

    /// <summary>
    /// 设置相对位置点位置偏移量
    /// </summary>
    /// <param name="bearing">方位角</param>
    /// <param name="distance">距离</param>
    public void SetOffset(double bearing, double distance)
    {
        // Bearing and distance are set together in one call, in that order.
        Enchart2dApi.relative_text_marker_set_offset(this.Handle, bearing, distance);
    }

    /// <summary>
    /// 获取相对位置点位置偏移量
    /// </summary>
    /// <returns>位置偏移量</returns>
    public EnBearingDistance GetOffset()
    {
        double bearing = 0, distance = 0;
        // Both values start at 0 and are filled through ref, then returned together as an
        // EnBearingDistance.
        Enchart2dApi.relative_text_marker_get_offset(this.Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    /// <summary>
    /// 设置相对位置点文本标记
    /// </summary>
    /// <param name="text">文本内容</param>
    public void SetText(string text)
    {
        // The string is converted with ToNativeUtf8 before the call, so GetText decodes with UTF-8
        // by default.
        Enchart2dApi.relative_text_marker_set_text(this.Handle, text.ToNativeUtf8());
    }

    /// <summary>
    /// 获取相对位置点文本标记
    /// </summary>
    /// <param name="encoding">文本编码方式 - 默认为UTF-8</param>
    /// <returns>文本标记内容</returns>
    public string GetText(Encoding encoding = null)
    {
        var textSize = 0;
        // The first call passes a null buffer so that native code only reports the needed byte
        // count in textSize.
        Enchart2dApi.relative_text_marker_get_text(this.Handle, null, ref textSize);
        using var dstText = new PooledArray<byte>(textSize);
        // The second call fills a buffer of the size just reported, and textSize is passed by ref
        // again.
        Enchart2dApi.relative_text_marker_get_text(this.Handle, dstText.Array, ref textSize);

        // Only textSize bytes are decoded, and trailing NUL characters are trimmed. For example, a
        // reported size of 6 for "hello" plus a terminator decodes "hello\0" and returns "hello".
        // A null encoding falls back to UTF-8.
        return encoding == null
            ? Encoding.UTF8.GetString(dstText.Array, 0, textSize).TrimEnd('\0')
            : encoding.GetString(dstText.Array, 0, textSize).TrimEnd('\0');
    }

    /// <summary>
    /// 设置文本字体
    /// </summary>
    /// <param name="fontFamily">字体名称</param>
    public void SetFontFamily(string fontFamily)
    {
        // The font name is converted with ToNativeUtf8, as the text is.
        Enchart2dApi.relative_text_marker_set_font_family(this.Handle, fontFamily.ToNativeUtf8());
    }

    /// <summary>
    /// 获取文本字体
    /// </summary>
    /// <param name="encoding">文本编码方式 - 默认为UTF-8</param>
    /// <returns>文本字体</returns>
    public string GetFontFamily(Encoding encoding = null)
    {
        var textSize = 0;
        // The same two-step read as GetText: size first with a null buffer, then the fill.
        Enchart2dApi.relative_text_marker_get_font_family(this.Handle, null, ref textSize);
        using var dstText = new PooledArray<byte>(textSize);
        Enchart2dApi.relative_text_marker_get_font_family(this.Handle, dstText.Array, ref textSize);

        // Decoding and trimming work as in GetText: UTF-8 unless an encoding is given, with
        // trailing NULs removed.
        return encoding == null
            ? Encoding.UTF8.GetString(dstText.Array, 0, textSize).TrimEnd('\0')
            : encoding.GetString(dstText.Array, 0, textSize).TrimEnd('\0');
    }

    /// <summary>
    /// 设置文本字体大小
    /// </summary>
    /// <param name="fontSize">字体大小</param>
    public void SetFontSize(float fontSize)
    {
        Enchart2dApi.relative_text_marker_set_font_size(this.Handle, fontSize);
    }

    /// <summary>
    /// 获取文本字体大小
    /// </summary>
    /// <returns>字体大小</returns>
    public float GetFontSize()
    {
        return Enchart2dApi.relative_text_marker_get_font_size(this.Handle);
    }

    /// <summary>
    /// 设置文本对齐方式
    /// </summary>
    /// <param name="align">对齐方式</param>
    public void SetTextAlign(EnTextAlign align)
    {
        // The enum is narrowed to a byte for the native call.
        Enchart2dApi.relative_text_marker_set_text_align(this.Handle, (byte)align);
    }

    /// <summary>
    /// 获取文本对齐方式
    /// </summary>
    /// <returns>对齐方式</returns>
    public EnTextAlign GetTextAlign()
    {
        // The native byte is cast back to EnTextAlign with no range check, so a value outside the
        // defined members comes back as an unnamed enum value.
        return (EnTextAlign)Enchart2dApi.relative_text_marker_get_text_align(this.Handle);
    }

    /// <summary>
    /// 设置文本垂直对齐方式
    /// </summary>
    /// <param name="align">垂直对齐方式</param>
    public void SetTextVerticalAlign(EnTextVerticalAlign align)
    {
        // As with horizontal alignment, the vertical alignment enum crosses as a byte.
        Enchart2dApi.relative_text_marker_set_text_vertical_align(this.Handle, (byte)align);
    }

    /// <summary>
    /// 获取文本垂直对齐方式
    /// </summary>
    /// <returns>垂直对齐方式</returns>
    public EnTextVerticalAlign GetTextVerticalAlign()
    {
        // The cast back is unchecked, as in GetTextAlign.
        return (EnTextVerticalAlign)Enchart2dApi.relative_text_marker_get_text_vertical_align(this.Handle);
    }

    #endregion --  相对位置点属性  --
}
