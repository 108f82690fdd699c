/*
 * Vertical text placement as one byte: Top 0, Bottom 1, Center 2.
 */
namespace Enchart2dSharp.Defines
{
    public enum EnTextVerticalAlign : byte
    {
        Top,
        Bottom,
        Center
    }
}
