using System.Diagnostics.CodeAnalysis;
using Enchart2dSharp.Objects.Geographic;
using EnChart2D.Scene.Nodes.Groups;
using EnChart2D.Scene.Utils;

namespace EnChart2D.Scene.Nodes.Geometries;

/// <summary>
/// Renderable square-point marker whose geographic coordinate and size are stored as
/// <see cref="EnStateAttribute"/> values and applied to the native <see cref="EnSquarePoint"/>
/// renderable on each sync pass.
/// </summary>
public sealed class SquarePointNode : SceneNode<EnSquarePoint>
{
    /// <summary>Geographic longitude of the marker.</summary>
    [EnState]
    private double _lon;

    /// <summary>Geographic latitude of the marker.</summary>
    [EnState]
    private double _lat;

    /// <summary>Size of the square marker.</summary>
    [EnState]
    private double _size;

    /// <summary>Paint applied to the native SquarePoint renderable.</summary>
    [EnState]
    private PaintDef _paint = new();

    /// <summary>
    /// Initialises a SquarePoint node with default coordinate (0, 0).
    /// </summary>
    /// <param name="graph">The LayerGraph whose layer hosts the new SquarePoint.</param>
    public SquarePointNode(LayerGraph graph)
        : base(new EnSquarePoint(graph.Layer, 0, 0, 0.0f), graph) { }

    /// <summary>Geographic position of the marker as a <see cref="LonLat"/>.</summary>
    public LonLat LonLat
    {
        // Rebuilt from the two stored doubles, so changing the returned value does not move the
        // marker.
        get => new(_lon, _lat);
        // Longitude and latitude are set together with one dirty mark.
        set { _lon = value.Lon; _lat = value.Lat; MarkDirty(); }
    }

    /// <summary>Size of the square marker.</summary>
    public double Size
    {
        get => _size;
        set { _size = value; MarkDirty(); }
    }

    /// <summary>Paint applied to the native SquarePoint renderable.</summary>
    public PaintDef Paint
    {
        get => _paint;
        set { _paint = value; MarkDirty(); }
    }

    /// <inheritdoc />
    protected override void Update()
    {
        // The coordinate is geographic, not relative to a pivot, unlike the relative nodes.
        Root.SetCoordinate(_lon, _lat);
        // Size is narrowed to float; it starts at zero until set.
        Root.SetSize((float)_size);
        // Paint is applied after the position and size.
        ChartUtils.ApplyPaint(Root, Paint);
    }
}
