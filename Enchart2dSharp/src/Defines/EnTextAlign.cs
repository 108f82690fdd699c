/*
 * Text alignment as one byte: Start 0, End 1, Center 2.
 */
namespace Enchart2dSharp.Defines
{
    public enum EnTextAlign : byte
    {
        Start,
        End,
        Center
    }
}
