/*
 * Text line decoration as one byte; None is zero, the default.
 */
namespace Enchart2dSharp.Defines
{
    public enum EnTextDecoration : byte
    {
        None,
        UnderLine,
        StrikeThrough,
        UpperLine
    }
}
