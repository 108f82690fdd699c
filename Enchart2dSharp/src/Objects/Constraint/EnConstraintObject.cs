/*
 * Base for the constraint wrappers, adding a rotation and the coordinate reference system that the
 * rotation is given in. Both are stored on the native object and reached through its handle.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Constraint;

/// <summary>
/// 约束对象
/// </summary>
public abstract class EnConstraintObject : EnObject
{
    /// <summary>
    /// Passes the creation lambda straight to EnObject.
    /// </summary>
    internal EnConstraintObject(IEnParentNode parent, Func<enchart2d_object_info_t> initialize) : base(parent, initialize)
    {
            
    }

    internal EnConstraintObject(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
            
    }

    /// <summary>
    /// 设置旋转角度
    /// </summary>
    /// <param name="rotation">旋转角度</param>
    public void SetRotation(double rotation) => Enchart2dApi.constraint_object_set_rotation(_handle, rotation);

    /// <summary>
    /// 获取旋转角度
    /// </summary>
    /// <returns>旋转角度</returns>
    public double GetRotation() => Enchart2dApi.constraint_object_get_rotation(_handle);

    /// <summary>
    /// The CRS enum crosses to the native side as a byte, and GetRotationCRS casts the returned
    /// byte back to the enum.
    /// </summary>
    public void SetRotationCRS(EnCRSType type) => Enchart2dApi.constraint_object_set_rotation_crs(_handle, (byte)type);

    public EnCRSType GetRotationCRS() =>
        (EnCRSType)Enchart2dApi.constraint_object_get_rotation_crs(_handle);
}
