/*
 * An internal contract with a single Dispose, separate from IDisposable.
 */
namespace Enchart2dSharp.Interfaces;

internal interface IChartHandlerDisposable
{
    void Dispose();
}
