/*
 * Wraps a native polyline given as bearing-distance points, on a map layer or under a parent
 * object. Points are sent as an array plus count; GetLine fetches the count, fills a pooled buffer
 * of that size and returns the result of ToArray(numPoints), evaluated before the buffer is
 * disposed.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Core;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativePolyline : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativePolyline;

    public EnRelativePolyline(EnMapLayer layer, IEnumerable<EnBearingDistance> path)
        : base(layer, () =>
        {
            // Materializing inside the lambda defers enumeration of path until the base invokes
            // the factory.
            var p = path.ToArray();
            return Enchart2dApi.relative_polyline_create_relative_polyline_layer(layer.Handle, p, p.Length);
        })
    {
    }

    public EnRelativePolyline(Base.EnObject parent, IEnumerable<EnBearingDistance> path)
        : base(parent, () =>
        {
            var p = path.ToArray();
            return Enchart2dApi.relative_polyline_create_relative_polyline_object(parent.Handle, p, p.Length);
        })
    {
    }

    internal EnRelativePolyline(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    public void SetLine(IEnumerable<EnBearingDistance> path)
    {
        var p = path.ToArray();
        // The points are replaced through the set_points call; an empty path sends a count of
        // zero.
        Enchart2dApi.relative_polyline_set_points(Handle, p, p.Length);
    }

    public IEnumerable<EnBearingDistance> GetLine()
    {
        var numPoints = Enchart2dApi.relative_polyline_get_points_count(Handle);
        using var path = new PooledArray<EnBearingDistance>(numPoints);
        Enchart2dApi.relative_polyline_get_points(Handle, path.Array);
        return path.ToArray(numPoints);
    }
}
