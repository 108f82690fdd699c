/*
 * Wraps a native donut shape placed by bearing and distance, either on a map layer or under a
 * parent object. Every member forwards to an Enchart2dApi function through Handle, so the wrapper
 * stores no geometry and each getter reads the current native value.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativeDonut : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativeDonut;

    /// <summary>
    /// The native create call sits in a lambda handed to the base, so it runs when the base invokes
    /// it, not here.
    /// </summary>
    public EnRelativeDonut(EnMapLayer layer, double bearing, double distance, double outerRadius, double innerRadius)
        : base(layer, () => Enchart2dApi.relative_donut_create_relative_donut_layer(layer.Handle, bearing, distance, outerRadius, innerRadius))
    {
    }

    public EnRelativeDonut(Base.EnObject parent, double bearing, double distance, double outerRadius, double innerRadius)
        : base(parent, () => Enchart2dApi.relative_donut_create_relative_donut_object(parent.Handle, bearing, distance, outerRadius, innerRadius))
    {
    }

    /// <summary>
    /// Adopts an existing native donut by its handle and id; no create call is made.
    /// </summary>
    internal EnRelativeDonut(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {

    }

    public void SetCenter(double bearing, double distance)
    {
        Enchart2dApi.relative_donut_set_center(Handle, bearing, distance);
    }

    public EnBearingDistance GetCenter()
    {
        double bearing = 0;
        double distance = 0;
        // The zeroed locals are filled by reference; if nothing is written the result stays
        // bearing 0, distance 0.
        Enchart2dApi.relative_donut_get_center(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    public void SetOuterRadius(double outerRadius)
    {
        Enchart2dApi.relative_donut_set_outer_radius(Handle, outerRadius);
    }

    public double GetOuterRadius()
    {
        return Enchart2dApi.relative_donut_get_outer_radius(Handle);
    }

    public void SetInnerRadius(double innerRadius)
    {
        Enchart2dApi.relative_donut_set_inner_radius(Handle, innerRadius);
    }

    public double GetInnerRadius()
    {
        return Enchart2dApi.relative_donut_get_inner_radius(Handle);
    }
}
