/*
 * Font weight as one byte: Light 0, Medium 1, Bold 2.
 */
namespace Enchart2dSharp.Defines
{
    public enum EnFontWeight:byte
    {
        Light,
        Medium,
        Bold
    }
}
