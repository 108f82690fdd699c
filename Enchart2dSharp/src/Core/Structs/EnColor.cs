using System.Runtime.InteropServices;

namespace Enchart2dSharp.Core.Structs
{
    /// <summary>
    /// An RGBA colour with each component in [0, 1], in the order the native paint calls take them.
    /// Sequential and blittable, so arrays of it cross to native code as they are.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public readonly record struct EnColor(float R, float G, float B, float A);
}
