/*
 * Internal set of chart input streams as Rx observables, one per mouse event kind; each item pairs
 * the event arguments with the chart, and handlers subscribe through the helpers of the handler
 * base class.
 */
using Enchart2dSharp.Chart.Events;
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Timers;
using System.Windows;

namespace Enchart2dSharp.Chart
{
    internal interface IEnChartEvents
    {
        /// <summary>
        /// Button events carry button arguments, enter, leave and move carry plain mouse arguments,
        /// and the wheel stream carries wheel arguments with a Delta.
        /// </summary>
        IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseDowns { get; }
        IObservable<EnChartEventPattern<EnChartMouseEventArgs>> MouseEnters { get; }
        IObservable<EnChartEventPattern<EnChartMouseEventArgs>> MouseLeaves { get; }
        IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseLeftButtonDowns { get; }
        IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseLeftButtonUps { get; }
        IObservable<EnChartEventPattern<EnChartMouseEventArgs>> MouseMoves { get; }
        IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseRightButtonDowns { get;  }
        IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseRightButtonUps { get;  }
        IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseUps { get; }
        IObservable<EnChartEventPattern<EnChartMouseWheelEventArgs>> MouseWheels { get; }
        IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseDoubleClicks { get; }
    }
}
