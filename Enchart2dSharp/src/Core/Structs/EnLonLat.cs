using System.Runtime.InteropServices;

namespace Enchart2dSharp.Core.Structs
{
    /// <summary>
    /// A geographic position in degrees, longitude first, as the native calls take it. Sequential
    /// and blittable, so arrays of it cross to native code as they are.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public readonly record struct EnLonLat(double Lon, double Lat);
}
