/*
 * Pairs the chart an event came from with its copied event data, both read-only.
 */
namespace Enchart2dSharp.Chart.Events;

public class EnChartEventPattern<TEventArgs>
{
    public EnChartEventPattern(EnChart chart, TEventArgs e)
    {
        Chart = chart;
        EventArgs = e;
    }

    public EnChart Chart { get; }
    public TEventArgs EventArgs { get; }
}
