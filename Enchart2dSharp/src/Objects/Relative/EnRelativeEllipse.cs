/*
 * Wraps a native ellipse placed by bearing and distance, on a map layer or under a parent object.
 * Width, height and rotation are kept on the native side, and each accessor is a single call on
 * Handle.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativeEllipse : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativeEllipse;

    /// <summary>
    /// Rotation defaults to 0.0 and numPoints to 64; numPoints is passed only at creation, since no
    /// member of this class changes it later.
    /// </summary>
    public EnRelativeEllipse(EnMapLayer layer, double bearing, double distance, double width, double height, double rotation = 0.0, int numPoints = 64)
        : base(layer, () => Enchart2dApi.relative_ellipse_create_relative_ellipse_layer(layer.Handle, bearing, distance, width, height, rotation, numPoints))
    {
    }

    /// <summary>
    /// Uses the object variant of the native create call, bound to the parent's handle instead of a
    /// layer's.
    /// </summary>
    public EnRelativeEllipse(Base.EnObject parent, double bearing, double distance, double width, double height, double rotation = 0.0, int numPoints = 64)
        : base(parent, () => Enchart2dApi.relative_ellipse_create_relative_ellipse_object(parent.Handle, bearing, distance, width, height, rotation, numPoints))
    {
    }

    /// <summary>
    /// Adopts an existing native ellipse by handle and id without creating one.
    /// </summary>
    internal EnRelativeEllipse(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    public void SetCenter(double bearing, double distance)
    {
        Enchart2dApi.relative_ellipse_set_center(Handle, bearing, distance);
    }

    public EnBearingDistance GetCenter()
    {
        double bearing = 0;
        double distance = 0;
        // Bearing and distance come back through ref; both start at zero, so an unwritten value
        // reads as 0.
        Enchart2dApi.relative_ellipse_get_center(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    public void SetWidth(double width)
    {
        Enchart2dApi.relative_ellipse_set_width(Handle, width);
    }

    public double GetWidth()
    {
        return Enchart2dApi.relative_ellipse_get_width(Handle);
    }

    public void SetHeight(double height)
    {
        Enchart2dApi.relative_ellipse_set_height(Handle, height);
    }

    public double GetHeight()
    {
        return Enchart2dApi.relative_ellipse_get_height(Handle);
    }

    public void SetRotation(double rotation)
    {
        Enchart2dApi.relative_ellipse_set_rotation(Handle, rotation);
    }

    public double GetRotation()
    {
        return Enchart2dApi.relative_ellipse_get_rotation(Handle);
    }
}
