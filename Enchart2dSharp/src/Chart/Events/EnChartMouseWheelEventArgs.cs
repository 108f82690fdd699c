/*
 * Adds the wheel Delta of a WPF wheel event to the base mouse snapshot.
 */
using System.Windows.Input;

namespace Enchart2dSharp.Chart.Events;

public class EnChartMouseWheelEventArgs : EnChartMouseEventArgs
{
    public EnChartMouseWheelEventArgs(MouseWheelEventArgs args) : base(args)
    {
        Delta = args.Delta;
    }

    public int Delta { get; }
}
