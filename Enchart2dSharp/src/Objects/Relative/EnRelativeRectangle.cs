/*
 * Wraps a native rectangle placed by bearing and distance with a width and height, on a map layer
 * or under a parent object. Each accessor is one call on Handle; the wrapper holds no copy of the
 * geometry.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativeRectangle : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativeRectangle;

    /// <summary>
    /// No rotation is taken at creation; it can be changed afterwards only through SetRotation, and
    /// its starting value is whatever the native object holds.
    /// </summary>
    public EnRelativeRectangle(EnMapLayer layer, double bearing, double distance, double width, double height)
        : base(layer, () => Enchart2dApi.relative_rectangle_create_relative_rectangle_layer(layer.Handle, bearing, distance, width, height))
    {
    }

    public EnRelativeRectangle(Base.EnObject parent, double bearing, double distance, double width, double height)
        : base(parent, () => Enchart2dApi.relative_rectangle_create_relative_rectangle_object(parent.Handle, bearing, distance, width, height))
    {
    }

    /// <summary>
    /// Adopts an existing native rectangle by handle and id.
    /// </summary>
    internal EnRelativeRectangle(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    public void SetCenter(double bearing, double distance)
    {
        Enchart2dApi.relative_rectangle_set_center(Handle, bearing, distance);
    }

    public EnBearingDistance GetCenter()
    {
        double bearing = 0;
        double distance = 0;
        // Center values start at zero and are filled by reference.
        Enchart2dApi.relative_rectangle_get_center(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    public void SetWidth(double width)
    {
        Enchart2dApi.relative_rectangle_set_width(Handle, width);
    }

    public double GetWidth()
    {
        return Enchart2dApi.relative_rectangle_get_width(Handle);
    }

    public void SetHeight(double height)
    {
        Enchart2dApi.relative_rectangle_set_height(Handle, height);
    }

    public double GetHeight()
    {
        return Enchart2dApi.relative_rectangle_get_height(Handle);
    }

    /// <summary>
    /// Rotation is forwarded unchanged; this class applies no unit or range check.
    /// </summary>
    public void SetRotation(double rotation)
    {
        Enchart2dApi.relative_rectangle_set_rotation(Handle, rotation);
    }

    public double GetRotation()
    {
        return Enchart2dApi.relative_rectangle_get_rotation(Handle);
    }
}
