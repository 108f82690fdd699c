using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Constraint;

/// <summary>
/// 二元约束对象
/// </summary>
public abstract class EnBinaryConstraintObject : EnConstraintObject
{
    internal EnBinaryConstraintObject(IEnParentNode parent, Func<enchart2d_object_info_t> initialize) : base(parent, initialize)
    {
            
    }

    internal EnBinaryConstraintObject(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
            
    }

    /// <summary>
    /// 设置起点
    /// </summary>
    /// <param name="from">起点</param>
    public void SetFrom(EnObject from) => Enchart2dApi.binary_constraint_object_set_from(Handle, from.Id);

    /// <summary>
    /// 获取起点
    /// </summary>
    /// <returns>起点</returns>
    public EnObject GetFrom() => Layer.FindObject(Enchart2dApi.binary_constraint_object_get_from(Handle));

    /// <summary>
    /// 设置终点
    /// </summary>
    /// <param name="to">终点</param>
    public void SetTo(EnObject to) => Enchart2dApi.binary_constraint_object_set_to(Handle, to.Id);

    /// <summary>
    /// 获取终点
    /// </summary>
    /// <returns>终点</returns>
    public EnObject GetTo() => Layer.FindObject(Enchart2dApi.binary_constraint_object_get_to(Handle));

    /// <summary>
    /// 设置偏移量
    /// </summary>
    /// <param name="offset">偏移量</param>
    public void SetOffset(double offset) => Enchart2dApi.binary_constraint_object_set_offset(Handle, offset);

    /// <summary>
    /// 获取偏移量
    /// </summary>
    /// <returns>偏移量</returns>
    public double GetOffset() => Enchart2dApi.binary_constraint_object_get_offset(Handle);

    /// <summary>
    /// 设置偏移量的坐标参考系
    /// </summary>
    /// <param name="type">坐标参考系</param>
    public void SetOffsetCRS(EnCRSType type) => Enchart2dApi.binary_constraint_object_set_offset_crs(Handle, (byte)type);

    /// <summary>
    /// 获取偏移量的坐标参考系
    /// </summary>
    /// <returns>坐标参考系</returns>
    public EnCRSType GetOffsetCRS() =>
        (EnCRSType)Enchart2dApi.binary_constraint_object_get_offset_crs(Handle);
}
