/*
 * Provides one observable stream per mouse event kind. Each item carries the chart and the event
 * data, which handlers read as Chart and EventArgs. Button, up, down and double-click streams use
 * ChartMouseButtonEventArgs, the wheel stream uses ChartMouseWheelEventArgs, and enter, leave and
 * move use the base ChartMouseEventArgs.
 */
using Enchart2dSharp.Chart;

namespace Enchart2dSharp.Interfaces;

public interface IChartEvents
{
    IObservable<ChartEventPattern<ChartMouseButtonEventArgs>> MouseDowns { get; }
    IObservable<ChartEventPattern<ChartMouseEventArgs>> MouseEnters { get; }
    IObservable<ChartEventPattern<ChartMouseEventArgs>> MouseLeaves { get; }
    IObservable<ChartEventPattern<ChartMouseButtonEventArgs>> MouseLeftButtonDowns { get; }
    IObservable<ChartEventPattern<ChartMouseButtonEventArgs>> MouseLeftButtonUps { get; }
    IObservable<ChartEventPattern<ChartMouseEventArgs>> MouseMoves { get; }
    IObservable<ChartEventPattern<ChartMouseButtonEventArgs>> MouseRightButtonDowns { get; }
    IObservable<ChartEventPattern<ChartMouseButtonEventArgs>> MouseRightButtonUps { get; }
    IObservable<ChartEventPattern<ChartMouseButtonEventArgs>> MouseUps { get; }
    IObservable<ChartEventPattern<ChartMouseWheelEventArgs>> MouseWheels { get; }
    IObservable<ChartEventPattern<ChartMouseButtonEventArgs>> MouseDoubleClicks { get; }
}
