using System.Runtime.InteropServices;

namespace Enchart2dSharp.Core.Structs
{
    /// <summary>
    /// An offset from a parent position: bearing in degrees and distance in metres. Sequential and
    /// blittable, so arrays of it cross to native code as they are.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public readonly record struct EnBearingDistance(double Bearing, double Distance);
}
