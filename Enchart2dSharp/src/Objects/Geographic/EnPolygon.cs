/*
 * Wraps a native polygon built from a shell of coordinates. The constructors and SetPolygon turn
 * the enumerable into an array and pass it with its length. Two empty collections and a 0 always
 * fill the remaining native arguments, so only the shell is ever supplied. GetPolygon asks native
 * code for the coordinate count first. It then fills a pooled buffer of that size and copies the
 * result out.
 */
using System.Linq;
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 多边形对象
/// </summary>
public class EnPolygon : EnObject
{
    #region --  获取对象类型  --

    public override EnObjectType Type => EnObjectType.Polygon;

    #endregion --  获取对象类型  --

    #region --  构造方法  --

    public EnPolygon(EnMapLayer layer, System.Collections.Generic.IEnumerable<EnLonLat> shell)
        : base(layer, () =>
        {
            // ToArray runs inside the lambda, so the shell is enumerated when the base invokes the
            // factory, not when the constructor is called; an empty shell passes length 0.
            var data = shell.ToArray();
            // The trailing empty collections and the 0 are fixed values, so a polygon built here
            // carries only the shell ring.
            return Enchart2dApi.polygon_create_polygon_layer(layer.Handle, data, data.Length, [], [], 0);
        })
    {
    }

    public EnPolygon(EnObject parent, System.Collections.Generic.IEnumerable<EnLonLat> shell)
        : base(parent, () =>
        {
            // Same deferred enumeration as the layer form, under parent.Handle.
            var data = shell.ToArray();
            return Enchart2dApi.polygon_create_polygon_object(parent.Handle, data, data.Length, [], [], 0);
        })
    {
    }

    // 当前构造函数仅作为内部调用
    internal EnPolygon(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    #endregion --  构造方法  --

    #region --  基础属性  --

    /// <summary>
    /// 设置多边形坐标串 - 坐标串需首尾闭合。 对于Map多边形来说，单位为经纬度；而对于LayerView图层上的多边形来说，单位为视图图层投影坐标
    /// </summary>
    /// <param name="shell">多边形坐标串</param>
    public void SetPolygon(System.Collections.Generic.IEnumerable<EnLonLat> shell)
    {
        var data = shell.ToArray();
        // Replaces the native coordinates with this shell; the extra arguments are again empty and
        // 0.
        Enchart2dApi.polygon_set_polygon(this.Handle, data, data.Length, [], [], 0);
    }

    /// <summary>
    /// 获取多边形坐标串 - 返回闭合的坐标串数组。 对于Map多边形来说，单位为经纬度；而对于LayerView图层上的多边形来说，单位为视图图层投影坐标
    /// </summary>
    /// <returns>多边形坐标串</returns>
    public System.Collections.Generic.IEnumerable<EnLonLat> GetPolygon()
    {
        // The count must be read before the buffer is made, because the fill call takes only the
        // array and no length.
        var size = Enchart2dApi.polygon_get_polygon_count(this.Handle);
        using var dst = new PooledArray<EnLonLat>(size);
        Enchart2dApi.polygon_get_polygon(this.Handle, dst.Array);
        // The copy limited to size entries is taken before the using scope disposes dst, so the
        // caller does not keep the pooled buffer.
        return dst.ToArray(size);
    }

    #endregion
}
