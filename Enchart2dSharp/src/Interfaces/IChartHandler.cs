/*
 * A handler receives the chart's event streams through OnAttached.
 */
namespace Enchart2dSharp.Interfaces;

public interface IChartHandler
{
    public void OnAttached(IChartEvents events);
}
