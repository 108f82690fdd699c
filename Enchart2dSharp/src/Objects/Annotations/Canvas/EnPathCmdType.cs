/*
 * Internal path commands: move, straight line, quadratic curve, cubic curve, close.
 */
namespace Enchart2dSharp.Objects.Annotations.Canvas
{
    internal enum EnPathCmdType : byte
    {
        MoveTo,
        LineTo,
        QuadTo,
        CubicTo,
        Close
    }
}
