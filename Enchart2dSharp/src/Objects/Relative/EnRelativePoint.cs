/*
 * Wraps a native point set by a bearing and distance, on a map layer or under a parent object; the
 * offset is its only property and is read and written straight through Handle.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativePoint : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativePoint;

    public EnRelativePoint(EnMapLayer layer, double bearing, double distance)
        : base(layer, () => Enchart2dApi.relative_point_create_relative_point_layer(layer.Handle, bearing, distance))
    {
    }

    /// <summary>
    /// The object variant binds the point to the parent's handle rather than a layer's.
    /// </summary>
    public EnRelativePoint(Base.EnObject parent, double bearing, double distance)
        : base(parent, () => Enchart2dApi.relative_point_create_relative_point_object(parent.Handle, bearing, distance))
    {
    }

    internal EnRelativePoint(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }
    public void SetOffset(double bearing, double distance)
    {
        Enchart2dApi.relative_point_set_offset(Handle, bearing, distance);
    }

    public EnBearingDistance GetOffset()
    {
        double bearing = 0;
        double distance = 0;
        // Zeroed locals receive the offset by reference.
        Enchart2dApi.relative_point_get_offset(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }
}
