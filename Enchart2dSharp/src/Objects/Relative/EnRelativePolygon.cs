/*
 * Wraps a native polygon whose shell is a sequence of bearing-distance vertices. Vertices go to
 * native code as an array together with its length; reading them asks for the count first, then
 * fills a pooled buffer of that size.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativePolygon : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativePolygon;

    public EnRelativePolygon(EnMapLayer layer, IEnumerable<EnBearingDistance> shell)
        : base(layer, () =>
        {
            // The shell is enumerated inside the lambda, so it is read when the base runs the
            // factory, not when the constructor is called.
            var path = shell.ToArray();
            return Enchart2dApi.relative_polygon_create_relative_polygon_layer(layer.Handle, path, path.Length);
        })
    {
    }

    public EnRelativePolygon(Base.EnObject parent, IEnumerable<EnBearingDistance> shell)
        : base(parent, () =>
        {
            var path = shell.ToArray();
            return Enchart2dApi.relative_polygon_create_relative_polygon_object(parent.Handle, path, path.Length);
        })
    {
    }

    internal EnRelativePolygon(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    public void SetPolygon(IEnumerable<EnBearingDistance> shell)
    {
        var path = shell.ToArray();
        Enchart2dApi.relative_polygon_set_polygon(Handle, path, path.Length);
    }

    public IEnumerable<EnBearingDistance> GetPolygon()
    {
        var numPoints = Enchart2dApi.relative_polygon_get_points_count(Handle);
        // The using declaration disposes the buffer only as the method exits, after
        // ToArray(numPoints) has produced the returned value.
        using var path = new PooledArray<EnBearingDistance>(numPoints);
        Enchart2dApi.relative_polygon_get_points(Handle, path.Array);
        return path.ToArray(numPoints);
    }
}
