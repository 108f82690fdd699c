/*
 * Wraps a native pivot placed by bearing and distance on a map layer or under a parent object. Its
 * only geometry is that position, which SetCenter and GetCenter carry through the native offset
 * functions.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativePivot : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativePivot;

    public EnRelativePivot(EnMapLayer layer, double bearing, double distance)
        : base(layer, () => Enchart2dApi.relative_pivot_create_relative_pivot_layer(layer.Handle, bearing, distance))
    {
    }

    public EnRelativePivot(Base.EnObject parent, double bearing, double distance)
        : base(parent, () => Enchart2dApi.relative_pivot_create_relative_pivot_object(parent.Handle, bearing, distance))
    {
    }

    /// <summary>
    /// Adopts an existing native pivot by handle and id.
    /// </summary>
    internal EnRelativePivot(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    public void SetCenter(double bearing, double distance)
    {
        Enchart2dApi.relative_pivot_set_offset(Handle, bearing, distance);
    }

    public EnBearingDistance GetCenter()
    {
        double bearing = 0;
        double distance = 0;
        // Bearing and distance start at zero and are filled by reference.
        Enchart2dApi.relative_pivot_get_offset(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }
}
