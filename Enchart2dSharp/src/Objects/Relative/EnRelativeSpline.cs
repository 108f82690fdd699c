/*
 * Wraps a native spline through bearing-distance points, on a map layer or under a parent object.
 * Points travel to native code as an array with its length, and GetPoints reads them back by
 * fetching the count first, then filling a pooled buffer of that size.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Core;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativeSpline : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativeSpline;

    public EnRelativeSpline(EnMapLayer layer, IEnumerable<EnBearingDistance> path)
        : base(layer, () =>
        {
            var p = path.ToArray();
            return Enchart2dApi.relative_spline_create_relative_spline_layer(layer.Handle, p, p.Length);
        })
    {
    }

    public EnRelativeSpline(Base.EnObject parent, IEnumerable<EnBearingDistance> path)
        : base(parent, () =>
        {
            // The object variant enumerates path inside the lambda, binding the spline to the
            // parent's handle.
            var p = path.ToArray();
            return Enchart2dApi.relative_spline_create_relative_spline_object(parent.Handle, p, p.Length);
        })
    {
    }

    internal EnRelativeSpline(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    public void SetPoints(IEnumerable<EnBearingDistance> path)
    {
        var p = path.ToArray();
        Enchart2dApi.relative_spline_set_points(Handle, p, p.Length);
    }

    public IEnumerable<EnBearingDistance> GetPoints()
    {
        // The count is fetched first so the buffer passed to the second call is sized for it.
        var numPoints = Enchart2dApi.relative_spline_get_points_count(Handle);
        using var path = new PooledArray<EnBearingDistance>(numPoints);
        Enchart2dApi.relative_spline_get_points(Handle, path.Array);
        return path.ToArray(numPoints);
    }
}
