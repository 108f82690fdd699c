/*
 * Adds the pressed or released state and the changed button of a WPF button event to the base
 * mouse snapshot.
 */
using System.Windows.Input;

namespace Enchart2dSharp.Chart.Events;

public class EnChartMouseButtonEventArgs : EnChartMouseEventArgs
{
    public EnChartMouseButtonEventArgs(MouseButtonEventArgs args) : base(args)
    {
        // MouseButtonEventArgs
        ButtonState = args.ButtonState;
        ChangedButton = args.ChangedButton;
    }

    public MouseButtonState ButtonState { get; }
    public MouseButton ChangedButton { get; }
}
