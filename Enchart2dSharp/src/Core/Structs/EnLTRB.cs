using System.Runtime.InteropServices;

namespace Enchart2dSharp.Core.Structs
{
    /// <summary>
    /// Edge distances in left, top, right, bottom order, as the native padding calls take them.
    /// Sequential and blittable, so arrays of it cross to native code as they are.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public readonly record struct EnLTRB(double Left, double Top, double Right, double Bottom);
}
