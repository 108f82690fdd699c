/*
 * Copies the parts of WPF mouse events that chart handlers use into read-only objects: button
 * states and position, plus the wheel delta or the changed button and its state for the derived
 * kinds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Enchart2dSharp.Chart;

public class ChartMouseEventArgs
{
    public ChartMouseEventArgs(MouseEventArgs args)
    {
        LeftButton = args.LeftButton;
        MiddleButton = args.MiddleButton;
        RightButton = args.RightButton;
        // When the source is not an IInputElement, the cast yields null and GetPosition receives
        // null.
        var control = args.Source as IInputElement;
        Position = args.GetPosition(control);
    }

    public MouseButtonState LeftButton { get; }

    public MouseButtonState MiddleButton { get; }

    public MouseButtonState RightButton { get; }

    public Point Position { get; }
}

public class ChartMouseWheelEventArgs : ChartMouseEventArgs
{
    public ChartMouseWheelEventArgs(MouseWheelEventArgs args) : base(args)
    {
        Delta = args.Delta;
    }

    public int Delta { get; }
}

public class ChartMouseButtonEventArgs : ChartMouseEventArgs
{
    public ChartMouseButtonEventArgs(MouseButtonEventArgs args) : base(args)
    {
        ButtonState = args.ButtonState;
        ChangedButton = args.ChangedButton;
    }

    public MouseButtonState ButtonState { get; }

    public MouseButton ChangedButton { get; }
}
