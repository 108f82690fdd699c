/*
 * Coordinate reference kind as one byte; Geographic is zero, the default.
 */
namespace Enchart2dSharp.Objects.Annotations
{
    public enum EnCRSType : byte
    {
        Geographic,
        Portrayal,
        Local
    }
}
