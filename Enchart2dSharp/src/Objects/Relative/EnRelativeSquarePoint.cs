/*
 * Wraps a native square point with a bearing-distance offset and a float size, on a map layer or
 * under a parent object. Offset and size are each read and written by one call on Handle.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativeSquarePoint : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativeSquarePoint;

    /// <summary>
    /// Size is a float while bearing and distance are doubles; all three go to the layer variant of
    /// the native create call.
    /// </summary>
    public EnRelativeSquarePoint(EnMapLayer layer, double bearing, double distance, float size)
        : base(layer, () => Enchart2dApi.relative_square_point_create_relative_square_point_layer(layer.Handle, bearing, distance, size))
    {
    }

    public EnRelativeSquarePoint(Base.EnObject parent, double bearing, double distance, float size)
        : base(parent, () => Enchart2dApi.relative_square_point_create_relative_square_point_object(parent.Handle, bearing, distance, size))
    {
    }

    /// <summary>
    /// Adopts an existing native square point by handle and id.
    /// </summary>
    internal EnRelativeSquarePoint(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    public void SetOffset(double bearing, double distance)
    {
        Enchart2dApi.relative_square_point_set_offset(Handle, bearing, distance);
    }

    public EnBearingDistance GetOffset()
    {
        double bearing = 0;
        double distance = 0;
        // Zeroed locals receive the offset by reference.
        Enchart2dApi.relative_square_point_get_offset(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    public void SetSize(float size)
    {
        Enchart2dApi.relative_square_point_set_size(Handle, size);
    }

    public float GetSize()
    {
        return Enchart2dApi.relative_square_point_get_size(Handle);
    }
}
