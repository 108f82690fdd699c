using System.Runtime.InteropServices;

namespace Enchart2dSharp.Objects.Annotations.Canvas
{
    /// <summary>
    /// One path command as path_drawing_set_path reads it: the command type followed by up to three
    /// points. MoveTo and LineTo use the first point, QuadTo the first two (control, end), CubicTo
    /// all three, and Close none.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct EnPathCmd
    {
        public EnPathCmdType Type;
        public float X1, Y1, X2, Y2, X3, Y3;

        public static EnPathCmd MoveTo(float x, float y) => new() { Type = EnPathCmdType.MoveTo, X1 = x, Y1 = y };

        public static EnPathCmd LineTo(float x, float y) => new() { Type = EnPathCmdType.LineTo, X1 = x, Y1 = y };

        public static EnPathCmd QuadTo(float cx, float cy, float x, float y) =>
            new() { Type = EnPathCmdType.QuadTo, X1 = cx, Y1 = cy, X2 = x, Y2 = y };

        public static EnPathCmd CubicTo(float x1, float y1, float x2, float y2, float x3, float y3) =>
            new() { Type = EnPathCmdType.CubicTo, X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, X3 = x3, Y3 = y3 };

        public static EnPathCmd Close() => new() { Type = EnPathCmdType.Close };
    }
}
