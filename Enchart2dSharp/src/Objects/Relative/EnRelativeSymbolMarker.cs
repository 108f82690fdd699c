/*
 * Wraps a native marker that shows a symbol chosen by a string key at a bearing-distance offset,
 * with separate X and Y scale. Keys are converted with ToNativeUtf8 before crossing to native
 * code; reading the key back uses a two-call size-then-fill exchange and then decodes the bytes.
 */
using Enchart2dSharp.Extension;
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using System.Text;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativeSymbolMarker : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativeSymbolMarker;

    /// <summary>
    /// The key is converted inside the factory lambda, so the conversion happens when the base
    /// invokes it.
    /// </summary>
    public EnRelativeSymbolMarker(EnMapLayer layer, double bearing, double distance, string key)
        : base(layer, () => Enchart2dApi.relative_symbol_marker_create_relative_symbol_marker_layer(layer.Handle, bearing, distance, key.ToNativeUtf8()))
    {
    }

    public EnRelativeSymbolMarker(Base.EnObject parent, double bearing, double distance, string key)
        : base(parent, () => Enchart2dApi.relative_symbol_marker_create_relative_symbol_marker_object(parent.Handle, bearing, distance, key.ToNativeUtf8()))
    {
    }

    internal EnRelativeSymbolMarker(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    public void SetSymbol(string key)
    {
        Enchart2dApi.relative_symbol_marker_set_symbol(Handle, key.ToNativeUtf8());
    }

    public string GetSymbol(Encoding? encoding = null)
    {
        int len = 0;

        // 第一次调用获取所需长度
        Enchart2dApi.relative_symbol_marker_get_symbol(Handle, null, ref len);

        // The buffer is sized from the length reported by the first call.
        using var key = new PooledArray<byte>(len);

        // The second call fills the buffer and may rewrite len through ref; only the first len
        // bytes are decoded, so bytes A, B, 0 with len 3 decode to AB plus a NUL, which the trim
        // below turns into AB.
        Enchart2dApi.relative_symbol_marker_get_symbol(Handle, key.Array, ref len);

        // 截掉 NUL 后的字节
        return encoding is null
            ? Encoding.UTF8.GetString(key.Array, 0, len).TrimEnd('\0')
            : encoding.GetString(key.Array, 0, len).TrimEnd('\0');
    }

    public void SetOffset(double bearing, double distance)
    {
        Enchart2dApi.relative_symbol_marker_set_offset(Handle, bearing, distance);
    }

    public EnBearingDistance GetOffset()
    {
        double bearing = 0;
        double distance = 0;
        Enchart2dApi.relative_symbol_marker_get_offset(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    public void SetScale(double scaleX, double scaleY)
    {
        Enchart2dApi.relative_symbol_marker_set_scale(Handle, scaleX, scaleY);
    }

    /// <summary>
    /// Scale values start at zero and are filled by reference.
    /// </summary>
    public (double scaleX, double scaleY) GetScale()
    {
        double scaleX = 0;
        double scaleY = 0;
        Enchart2dApi.relative_symbol_marker_get_scale(Handle, ref scaleX, ref scaleY);
        return (scaleX, scaleY);
    }
}
