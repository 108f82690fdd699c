using System.Runtime.InteropServices;

namespace Enchart2dSharp.Core.Structs
{
    /// <summary>
    /// A point in screen pixels or projected units, x first. Sequential and blittable, so arrays of
    /// it cross to native code as they are.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public readonly record struct EnXY(double X, double Y);
}
