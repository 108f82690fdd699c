/*
 * Places a geographic anchor on the graph's layer through an EnPivot object. Center is its only
 * setting: the setter stores the coordinates and calls MarkDirty, and Update passes them to Root.
 */
using Enchart2dSharp.Objects.Geographic;

namespace EnChart2D.Scene.Nodes.Groups;

public sealed class PivotNode : SceneNode<EnPivot>
{
    public PivotNode(LayerGraph graph)
        : base(new EnPivot(graph.Layer, 0, 0), graph)
    {
    }

    [EnState]
    private double _lon;

    [EnState]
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

    protected override void Update()
    {
        Root.SetCenter(_lon, _lat);
    }
}
