/*
 * Kinds of chart objects: plain shapes, Relative and Constraint variants, annotations and an
 * off-screen indicator, numbered from zero in declaration order, so inserting a member renumbers
 * every later one.
 */
using System;

namespace Enchart2dSharp.Objects
{
    public enum EnObjectType
    {
        Object,
        Arc,
        Arrow,
        BlockArc,
        Circle,
        Donut,
        Ellipse,
        Extent,
        Line,
        Pie,
        Pivot,
        Point,
        Polygon,
        Polyline,
        Rectangle,
        Spline,
        SquarePoint,
        SymbolMarker,
        TextMarker,
        /// <summary>
        /// Relative variants begin here at value 19 and mirror every plain shape except Object and
        /// Extent.
        /// </summary>
        RelativeArc,
        RelativeArrow,
        RelativeBlockArc,
        RelativeCircle,
        RelativeDonut,
        RelativeEllipse,
        RelativeLine,
        RelativePie,
        RelativePivot,
        RelativePoint,
        RelativePolygon,
        RelativePolyline,
        RelativeRectangle,
        RelativeSpline,
        RelativeSquarePoint,
        RelativeSymbolMarker,
        RelativeTextMarker,
        ConstraintAreaPivot,
        ConstraintLine,
        ConstraintLinePivot,
        ConstraintPivot,
        ConstraintPoint,
        ConstraintPolygon,
        ConstraintPolyline,
        PivotAnnotation,
        SymbolAnnotation,
        TextAnnotation,
        CanvasAnnotation,
        OffScreenIndicator
    }
}
