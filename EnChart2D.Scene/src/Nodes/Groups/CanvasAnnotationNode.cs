#region

using System.Text.Json.Nodes;
using EnChart2D.Scene.Commands;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Annotations.Canvas;
using EnChart2D.Scene.Internal;
using EnChart2D.Scene.Utils;

#endregion

namespace EnChart2D.Scene.Nodes.Groups;

/// <summary>
/// The canvas is created at its default size; Width and Height resize it on the next Update.
/// </summary>
public sealed class CanvasAnnotationNode(PivotAnnotationNode parent)
    : SceneNode<EnCanvasAnnotation>(new EnCanvasAnnotation(parent.Root, DefaultSize, DefaultSize), parent)
{
    private const int DefaultSize = 256;

    private List<NodeDef>? _batch;

    // ── Editable state ────────────────────────────────────────────────
    [EnState] private List<NodeDef> _defs = [];
    private readonly List<EnCanvasDrawing> _drawings = [];
    [EnState] private PaintDef _paint = new();
    [EnState] private int _width = DefaultSize;
    [EnState] private int _height = DefaultSize;

    /// <summary>Canvas width in pixels.</summary>
    public int Width
    {
        get => _width;
        set { _width = value; MarkDirty(); }
    }

    /// <summary>Canvas height in pixels.</summary>
    public int Height
    {
        get => _height;
        set { _height = value; MarkDirty(); }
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

    // ── Drawing API ───────────────────────────────────────────────────

    /// <summary>
    ///     Draw a batch of shapes atomically.
    ///     ALL commands issued inside the callback are committed together
    ///     as a single new NodeDef list — there is NO intermediate rebuild.
    /// </summary>
    public void Redraw(Action<CanvasAnnotationNode> draw)
    {
        // A nested Redraw adds its commands to the outer batch, which commits them.
        if (_batch != null) { draw(this); return; }
        _batch = [];
        // The batch list becomes _defs directly; if draw throws, _defs keeps its old value and
        // the batch is dropped, so later Add and Clear calls reach _defs again.
        try
        {
            draw(this);
            _defs = _batch;
        }
        finally
        {
            _batch = null;
        }
        MarkDirty();
    }

    public void DrawCircle(float cx, float cy, float radius)
    {
        Add(new()
        {
            Type = DrawCmds.Circle,
            Props = new()
            {
                ["cx"] = cx, ["cy"] = cy, ["radius"] = radius,
            }
        });
    }

    public void DrawRect(float x, float y, float width, float height)
    {
        Add(new()
        {
            Type = DrawCmds.Rect,
            Props = new()
            {
                ["x"] = x, ["y"] = y, ["width"] = width, ["height"] = height,
            }
        });
    }

    public void DrawLine(float x1, float y1, float x2, float y2)
    {
        Add(new()
        {
            Type = DrawCmds.Path,
            Props = new()
            {
                ["points"] = new PixelPoint[] { new(x1, y1), new(x2, y2) }.ToJsonPts(),
                ["closed"] = false,
            }
        });
    }

    public void DrawPolygon(IEnumerable<PixelPoint> points)
    {
        Add(new()
        {
            Type = DrawCmds.Polygon,
            Props = new()
            {
                ["points"] = points.ToJsonPts(),
            }
        });
    }

    public void Clear()
    {
        // Inside a batch, Clear only drops the commands already queued in it; MarkDirty is left to
        // Redraw.
        if (_batch != null) { _batch.Clear(); return; }
        _defs = [];
        MarkDirty();
    }

    // NodeDef cmds — string constants avoid allocating a new string per command.
    private static class DrawCmds
    {
        public const string Circle = "DrawCircle";
        public const string Rect = "DrawRect";
        public const string Path = "DrawPath";
        public const string Polygon = "DrawPolygon";
    }

    /// <summary>
    ///     Append one def to the current batch (or to _defs if not batching).
    ///     The resulting _defs list is always a *new* allocation.
    /// </summary>
    private void Add(NodeDef def)
    {
        if (_batch != null) { _batch.Add(def); return; }

        // A new list is built instead of appending in place, so a list taken from _defs earlier
        // never changes under its holder.
        _defs = [.. _defs, def];

        MarkDirty();
    }

    /// <summary>
    ///     Rebuilds all SDK drawing objects from the current _defs snapshot.
    /// </summary>
    protected override void Update()
    {
        // Paint is applied on every rebuild, so setting Paint alone takes effect through MarkDirty
        // without any draw command changing.
        ChartUtils.ApplyPaint(Root, Paint);
        Root.SetWidth(_width);
        Root.SetHeight(_height);

        // Dispose old drawings before creating new ones.
        foreach (var d in _drawings)
            d.Dispose();
        _drawings.Clear();

        // Defs with null Props or an unknown Type are skipped, so the drawings can be fewer than
        // the defs.
        foreach (var def in _defs)
        {
            var p = def.Props;
            if (p is null) continue;

            var drawing = def.Type switch
            {
                DrawCmds.Circle  => (EnCanvasDrawing)new CircleDrawing(Root, p.F("cx"), p.F("cy"), p.F("radius")),
                DrawCmds.Rect    => new RectDrawing(Root, p.F("x"), p.F("y"), p.F("width"), p.F("height")),
                DrawCmds.Path    => BuildPath(p),
                DrawCmds.Polygon => BuildPolygon(p),
                _                => null
            };

            if (drawing is not null)
                _drawings.Add(drawing);
        }
    }

    private PathDrawing BuildPath(JsonObject p)
    {
        var pts = p.PixPts("points");
        var path = new PathDrawing(Root);

        // With no points, the path is still committed and added, just empty.
        if (pts.Count > 0)
        {
            // Point coordinates are narrowed to float because the path API takes floats.
            path.MoveTo((float)pts[0].X, (float)pts[0].Y);
            for (var i = 1; i < pts.Count; i++)
                path.LineTo((float)pts[i].X, (float)pts[i].Y);

            // A missing "closed" key counts as open, the same as false.
            if (p.ContainsKey("closed") && (p.B("closed") ))
                path.Close();
        }

        path.Commit();
        return path;
    }

    private PolygonDrawing BuildPolygon(JsonObject p)
    {
        var pts = p.PixPts("points");
        return new(Root, pts.Select(pt => new EnXY(pt.X, pt.Y)).ToList());
    }
}
