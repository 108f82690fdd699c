using Enchart2dSharp.Objects.Base;
using Enchart2dSharp.Paints;

namespace EnChart2D.Scene.Utils;

/// <summary>
/// Helpers that apply a <see cref="PaintDef"/> to an engine object's paint.
/// </summary>
public static class ChartUtils
{
    public static void ApplyPaint(this EnObject obj, PaintDef paint)
    {
        IEnPaint enPaint = obj.Paint;
        enPaint.SetFillColor(paint.Fill);
        enPaint.SetStrokeColor(paint.Stroke);
        // The paint's stroke width is single precision, so finer double values are rounded.
        enPaint.SetStrokeWidth((float)paint.StrokeWidth);
    }
}
