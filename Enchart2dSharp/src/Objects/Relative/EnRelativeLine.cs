/*
 * Wraps a native line whose start and end are each a bearing and distance, attached to a map layer
 * or a parent object. EnBearingDistance values are split into their two doubles for every native
 * call and rebuilt on the way back. Head and tail ends take a float width and height and are
 * returned as named tuples.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Relative;

public class EnRelativeLine : Base.EnObject
{
    public override EnObjectType Type => EnObjectType.RelativeLine;

    /// <summary>
    /// The start and end structs are unpacked into four doubles inside the factory lambda the base
    /// receives.
    /// </summary>
    public EnRelativeLine(EnMapLayer layer, EnBearingDistance start, EnBearingDistance end)
        : base(layer, () => Enchart2dApi.relative_line_create_relative_line_layer(layer.Handle, start.Bearing, start.Distance, end.Bearing, end.Distance))
    {
    }

    public EnRelativeLine(Base.EnObject parent, EnBearingDistance start, EnBearingDistance end)
        : base(parent, () => Enchart2dApi.relative_line_create_relative_line_object(parent.Handle, start.Bearing, start.Distance, end.Bearing, end.Distance))
    {
    }

    /// <summary>
    /// Adopts an existing native line by handle and id.
    /// </summary>
    internal EnRelativeLine(Base.IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
    {
    }

    public void SetStart(EnBearingDistance start)
    {
        Enchart2dApi.relative_line_set_start(Handle, start.Bearing, start.Distance);
    }

    public EnBearingDistance GetStart()
    {
        double bearing = 0;
        double distance = 0;
        Enchart2dApi.relative_line_get_start(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    public void SetEnd(EnBearingDistance end)
    {
        Enchart2dApi.relative_line_set_end(Handle, end.Bearing, end.Distance);
    }

    public EnBearingDistance GetEnd()
    {
        double bearing = 0;
        double distance = 0;
        Enchart2dApi.relative_line_get_end(Handle, ref bearing, ref distance);
        return new EnBearingDistance(bearing, distance);
    }

    /// <summary>
    /// Width and height are floats here, while positions elsewhere in this class are doubles.
    /// </summary>
    public void SetHeadEnd(float width, float height)
    {
        Enchart2dApi.relative_line_set_head_end(Handle, width, height);
    }

    public (float width, float height) GetHeadEnd()
    {
        float width = 0;
        float height = 0;
        // The zeroed float locals are filled by reference; GetTailEnd below follows the same
        // pattern.
        Enchart2dApi.relative_line_get_head_end(Handle, ref width, ref height);
        return (width, height);
    }

    public void SetTailEnd(float width, float height)
    {
        Enchart2dApi.relative_line_set_tail_end(Handle, width, height);
    }

    public (float width, float height) GetTailEnd()
    {
        float width = 0;
        float height = 0;
        Enchart2dApi.relative_line_get_tail_end(Handle, ref width, ref height);
        return (width, height);
    }
}
