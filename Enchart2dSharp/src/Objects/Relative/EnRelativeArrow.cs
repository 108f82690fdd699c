/*
 * Wraps one native relative-arrow object by its handle. Each public constructor hands the EnObject
 * base a creation lambda that calls either the layer-level or the object-level native create
 * function, with start and end split into separate bearing and distance doubles. Setters forward
 * values to native code on every call. Getters read the values back each time rather than caching
 * them here. Start and end points are EnBearingDistance pairs on the managed side and plain
 * doubles across the native boundary.
 */
namespace Enchart2dSharp.Objects.Relative;

using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Objects.Base;

/// <summary>
/// 箭头对象
/// </summary>
public class EnRelativeArrow : EnObject
{
    /// <summary>
    /// Fixed to RelativeArrow for every instance, whichever constructor built it.
    /// </summary>
    public override EnObjectType Type { get => EnObjectType.RelativeArrow; }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="layer">图层</param>
    /// <param name="start">箭头起始位置</param>
    /// <param name="end">箭头结束位置</param>
    public EnRelativeArrow(EnMapLayer layer, EnBearingDistance start, EnBearingDistance end)
        : base(layer, () => Enchart2dApi.relative_arrow_create_relative_arrow_layer(layer.Handle, start.Bearing, start.Distance, end.Bearing, end.Distance))
    {
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="parent">父结点</param>
    /// <param name="start">箭头起始位置</param>
    /// <param name="end">箭头结束位置</param>
    public EnRelativeArrow(EnObject parent, EnBearingDistance start, EnBearingDistance end)
        : base(parent, () => Enchart2dApi.relative_arrow_create_relative_arrow_object(parent.Handle, start.Bearing, start.Distance, end.Bearing, end.Distance))
    {
    }

    /// <summary>
    /// Wraps an existing native arrow from its handle and id without calling any native create
    /// function; being internal, only library code can attach a wrapper this way.
    /// </summary>
    internal EnRelativeArrow(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    /// <summary>
    /// 设置箭头起点
    /// </summary>
    /// <param name="start">箭头起点</param>
    public void SetStart(EnBearingDistance start) => Enchart2dApi.relative_arrow_set_start(Handle, start.Bearing, start.Distance);

    /// <summary>
    /// 获取箭头起点
    /// </summary>
    /// <returns>箭头起点</returns>
    public EnBearingDistance GetStart()
    {
        // Both outputs start at zero and are filled through ref by the native getter, so if it
        // writes nothing the result is bearing 0, distance 0.
        double bearing = 0, distance = 0;
        Enchart2dApi.relative_arrow_get_start(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    /// <summary>
    /// 设置箭头终点
    /// </summary>
    /// <param name="end">箭头终点</param>
    public void SetEnd(EnBearingDistance end) => Enchart2dApi.relative_arrow_set_end(Handle, end.Bearing, end.Distance);

    /// <summary>
    /// 获取箭头终点
    /// </summary>
    /// <returns>箭头终点</returns>
    public EnBearingDistance GetEnd()
    {
        // Same ref read-back pattern as GetStart, using the end getter instead.
        double bearing = 0, distance = 0;
        Enchart2dApi.relative_arrow_get_end(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    /// <summary>
    /// 设置箭头头部宽度
    /// </summary>
    public void SetHeadWidth(float headWidth) => Enchart2dApi.relative_arrow_set_head_width(Handle, headWidth);

    /// <summary>
    /// 获取箭头头部宽度
    /// </summary>
    public float GetHeadWidth() => Enchart2dApi.relative_arrow_get_head_width(Handle);

    /// <summary>
    /// 设置箭头头部高度
    /// </summary>
    public void SetHeadHeight(float headHeight) => Enchart2dApi.relative_arrow_set_head_height(Handle, headHeight);

    /// <summary>
    /// 获取箭头头部高度
    /// </summary>
    public float GetHeadHeight() => Enchart2dApi.relative_arrow_get_head_height(Handle);

    /// <summary>
    /// 设置箭头茎部粗细
    /// </summary>
    public void SetStemThick(float stemThick) => Enchart2dApi.relative_arrow_set_stem_thick(Handle, stemThick);

    /// <summary>
    /// 获取箭头茎部粗细
    /// </summary>
    public float GetStemThick() => Enchart2dApi.relative_arrow_get_stem_thick(Handle);
}
