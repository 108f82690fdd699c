/*
 * Snapshots a WPF mouse event into read-only values: the left, middle and right button states and
 * the pointer position.
 */
using System.Windows;
using System.Windows.Input;

namespace Enchart2dSharp.Chart.Events;

public class EnChartMouseEventArgs
{
    public EnChartMouseEventArgs(MouseEventArgs args)
    {
        // MouseEventArgs
        LeftButton = args.LeftButton;
        MiddleButton = args.MiddleButton;
        RightButton = args.RightButton;
        // The position is taken relative to the event's Source when that is an IInputElement;
        // otherwise the as cast yields null, which is passed to GetPosition.
        Position = args.GetPosition(args.Source as IInputElement);
    }

    // MouseEventArgs
    public MouseButtonState LeftButton { get; }
    public MouseButtonState MiddleButton { get; }
    public MouseButtonState RightButton { get; }
    public Point Position { get; }
}
