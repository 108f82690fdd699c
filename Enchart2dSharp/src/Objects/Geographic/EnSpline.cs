/*
 * Wraps a native spline defined by longitude/latitude control points. Points travel to the native
 * side as an array with its length. They are read back by asking for the count, filling a pooled
 * buffer of that size, and then copying the first count points out.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic;

/// <summary>
/// 样条曲线对象
/// </summary>
public class EnSpline : EnObject
{
    public override EnObjectType Type => EnObjectType.Spline;

    /// <summary>
    /// 创建样条曲线对象
    /// </summary>
    /// <param name="layer">地图图层</param>
    /// <param name="path">样条曲线路径</param>
    public EnSpline(EnMapLayer layer, IEnumerable<EnLonLat> path) : base(layer, () =>
    {
        // path is materialized here so that the same array provides both the data and its length.
        var array = path.ToArray();
        return Enchart2dApi.spline_create_spline_layer(layer.Handle, array, array.Length);
    })
    {
            
    }

    /// <summary>
    /// 创建样条曲线对象
    /// </summary>
    /// <param name="parent">父对象</param>
    /// <param name="path">样条曲线路径</param>
    public EnSpline(EnObject parent, IEnumerable<EnLonLat> path) : base(parent, () =>
    {
        var array = path.ToArray();
        return Enchart2dApi.spline_create_spline_object(parent.Handle, array, array.Length);
    })
    {
            
    }

    internal EnSpline(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
            
    }
        
    /// <summary>
    /// 设置样条曲线路径
    /// </summary>
    /// <param name="path">样条曲线路径</param>
    public void SetPoints(IEnumerable<EnLonLat> path)
    {
        // A two-point sequence, for example, sends an array of 2 and a count of 2.
        var array = path.ToArray();
        Enchart2dApi.spline_set_points(Handle, array, array.Length);
    }

    /// <summary>
    /// 获取样条曲线路径
    /// </summary>
    /// <returns>样条曲线路径</returns>
    public IEnumerable<EnLonLat> GetPoints()
    {
        var count = Enchart2dApi.spline_get_points_count(Handle);
        using var array = new PooledArray<EnLonLat>(count);
        Enchart2dApi.spline_get_points(Handle, array.Array);
        // The copy is taken before the pooled buffer is disposed at method exit.
        return array.ToArray(count);
    }
}
