/*
 * Wraps a native pie slice defined by a center as bearing and distance, a radius, a start bearing
 * and a sweep angle, on a map layer or under a parent object. Each setter and getter makes one
 * call on Handle, so reads return the native object's current values.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativePie : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativePie;

    /// <summary>
    /// All five values go to the native create call inside the lambda passed to the base; this
    /// constructor uses the layer variant.
    /// </summary>
    public EnRelativePie(EnMapLayer layer, double bearing, double distance, double radius, double startBearing, double sweepAngle)
        : base(layer, () => Enchart2dApi.relative_pie_create_relative_pie_layer(layer.Handle, bearing, distance, radius, startBearing, sweepAngle))
    {
    }

    public EnRelativePie(Base.EnObject parent, double bearing, double distance, double radius, double startBearing, double sweepAngle)
        : base(parent, () => Enchart2dApi.relative_pie_create_relative_pie_object(parent.Handle, bearing, distance, radius, startBearing, sweepAngle))
    {
    }

    /// <summary>
    /// Adopts an existing native pie by handle and id.
    /// </summary>
    internal EnRelativePie(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    public void SetCenter(double bearing, double distance)
    {
        Enchart2dApi.relative_pie_set_center(Handle, bearing, distance);
    }

    public EnBearingDistance GetCenter()
    {
        double bearing = 0;
        double distance = 0;
        // Center values start at zero and are filled by reference.
        Enchart2dApi.relative_pie_get_center(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    public void SetRadius(double radius)
    {
        Enchart2dApi.relative_pie_set_radius(Handle, radius);
    }

    public double GetRadius()
    {
        return Enchart2dApi.relative_pie_get_radius(Handle);
    }

    /// <summary>
    /// The parameter is forwarded unchanged as the start bearing; no range is checked here.
    /// </summary>
    public void SetStartBearing(double startAngle)
    {
        Enchart2dApi.relative_pie_set_start_bearing(Handle, startAngle);
    }

    public double GetStartBearing()
    {
        return Enchart2dApi.relative_pie_get_start_bearing(Handle);
    }

    public void SetSweepAngle(double sweepAngle)
    {
        Enchart2dApi.relative_pie_set_sweep_angle(Handle, sweepAngle);
    }

    public double GetSweepAngle()
    {
        return Enchart2dApi.relative_pie_get_sweep_angle(Handle);
    }
}
