/*
 * Enumerations and one struct for values passed to native chart code. Each enum fixes its
 * underlying type, byte or int, and numbers members from zero in declaration order, so inserting
 * or reordering members changes the numbers exchanged.
 */
using System.Runtime.InteropServices;

namespace Enchart2dSharp.Defines;

public enum CRSType : byte
{
    Geographic = 0,
    Portrayal,
    Local
}

public enum CoordinateType : int
{
    Absolute = 0,
    Relative,
}

public enum FontWeight : byte
{
    Light = 0,
    Medium,
    Bold,
}

public enum GraticuleType : int
{
    LonLat = 0,
    UTM,
    MGRS,
    GeoRef
}

public enum ObjectType : int
{
    /// <summary>
    /// Values run from 0 for Object to 22 for CanvasAnnotation, in the order listed.
    /// </summary>
    Object = 0,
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
    PivotAnnotation,
    SymbolAnnotation,
    TextAnnotation,
    CanvasAnnotation
}

public enum PathCmdType : byte
{
    MoveTo = 0,
    LineTo,
    QuadTo,
    CubicTo,
    Close
}

public enum StrokeCap : byte
{
    ButtCap = 0,
    RoundCap,
    SquareCap
}

public enum StrokeFillStyle : byte
{
    StrokeStyle = 0,
    FillStyle,
    StrokeAndFillStyle,
}

public enum StrokeJoin : byte
{
    MiterJoin = 0,
    RoundJoin,
    BevelJoin,
}

public enum TextAlign : byte
{
    Start = 0,
    End,
    Center
}

public enum TextDecoration : byte
{
    None = 0,
    UnderLine,
    StrikeThrough,
    UpperLine
}

public enum TextVerticalAlign : byte
{
    Top = 0,
    Bottom,
    Center,
}

/// <summary>
/// Sequential layout with Pack = 8 fixes the field order and alignment: a native-sized handle
/// followed by a 64-bit id.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct enchart2d_object_info_t
{
    public nint Handle;
    public ulong Id;
}
