using Enchart2dSharp.Objects.Geometries;

namespace EnChart2D.Scene.Nodes.Groups;

/// <summary>
/// Top-level anchor placed at an absolute longitude and latitude on the layer; its children
/// position themselves relative to it.
/// </summary>
public sealed class PivotNode : SceneNode<Pivot>
{
    public PivotNode(LayerGraph graph)
        : base(new Pivot(graph.Layer, 0, 0), graph)
    {
    }

    [EncField]
    private double _lon;

    [EncField]
    private double _lat;

    public LonLat Center
    {
        get => new(_lon, _lat);
        set
        {
            _lon = value.Lon;
            _lat = value.Lat;
            MarkDirty();
        }
    }

    /// <summary>
    /// Longitude goes first, matching the order the fields are stored in.
    /// </summary>
    public override void Update()
    {
        Root.SetCenter(_lon, _lat);
    }
}
