/*
 * Pans the chart while the left mouse button is held. A left-button press records the position.
 * Each move while held translates the chart by the distance from the last recorded point and
 * re-renders it. Releasing the button or leaving the view ends the drag. The two fields are state
 * shared by the four subscriptions set up in OnAttached.
 */
using System.Windows;

namespace Enchart2dSharp.Chart.Controller;

public class EnChartDragHandler : EnChartHandler
{
    private bool isMouseLeftButtonDown;
    private Point mouseLeftButtonDownPoint;

    protected override void OnAttached()
    {
        MouseLeftButtonDowns(v =>
        {
            isMouseLeftButtonDown = true;
            mouseLeftButtonDownPoint = v.EventArgs.Position;
        });

        MouseLeftButtonUps(v =>
        {
            isMouseLeftButtonDown = false;
        });

        MouseMoves(v =>
        {
            if (!isMouseLeftButtonDown) { return; }
            var mouseMovePoint = v.EventArgs.Position;
            // A move to the same point as the recorded one causes no translate and no redraw.
            if (mouseLeftButtonDownPoint == mouseMovePoint) { return; }

            // For example, a press at (100,50) followed by a move to (110,50) gives dx = -10 and
            // dy = 0, so the chart center shifts by -10 in projected x.
            var dx = mouseLeftButtonDownPoint.X - mouseMovePoint.X;
            var dy = mouseLeftButtonDownPoint.Y - mouseMovePoint.Y;
            v.Chart.Translate(dx, dy);
            // Passing true makes Invalidate send pushFront as 1 to the native invalidate call.
            v.Chart.Invalidate(true);
            // Recording the current point makes the next move measure only its own step, so the
            // chart follows the pointer incrementally.
            mouseLeftButtonDownPoint = mouseMovePoint;
        });

        MouseLeaves(v =>
        {
            isMouseLeftButtonDown = false;
        });
    }
}
