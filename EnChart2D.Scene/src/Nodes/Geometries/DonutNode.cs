/*
 * Holds a ring's centre, outer and inner radius and paint for an EnDonut object. Each setter
 * changes one stored value and calls MarkDirty. Update later copies the values onto Root.
 */
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

public sealed class DonutNode : SceneNode<EnDonut>
{
    /// <summary>
    /// The EnDonut starts at a zero centre with zero radii, the same as the fields' defaults.
    /// </summary>
    public DonutNode(LayerGraph graph)
        : base(new EnDonut(graph.Layer, 0, 0, 0, 0), graph)
    {
    }

    [EnState]
    private double _lon;

    [EnState]
    private double _lat;

    [EnState]
    private double _outerRadius;

    [EnState]
    private double _innerRadius;

    [EnState]
    private PaintDef _paint = new();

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
    public double OuterRadius
    {
        get => _outerRadius;
        set
        {
            _outerRadius = value;
            MarkDirty();
        }
    }
    public double InnerRadius
    {
        get => _innerRadius;
        set
        {
            _innerRadius = value;
            MarkDirty();
        }
    }
    public PaintDef Paint
    {
        get => _paint;
        set
        {
            _paint = value;
            MarkDirty();
        }
    }

    /// <summary>
    /// The two radii are sent separately and are not checked against each other. Paint is applied
    /// after the geometry.
    /// </summary>
    protected override void Update()
    {
        Root.SetCenter(_lon, _lat);
        Root.SetOuterRadius(_outerRadius);
        Root.SetInnerRadius(_innerRadius);
        ChartUtils.ApplyPaint(Root, _paint);
    }
}
