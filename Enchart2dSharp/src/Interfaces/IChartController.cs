/*
 * A disposable contract that holds chart handlers under string keys and receives each WPF mouse
 * event along with the ChartView it came from, with one method per event kind. Button events take
 * MouseButtonEventArgs, the wheel takes MouseWheelEventArgs, and enter, leave and move take
 * MouseEventArgs.
 */
using System.Windows.Input;

namespace Enchart2dSharp.Interfaces;

public interface IChartController : IDisposable
{
    void Add(string key, IChartHandler handler);

    void Remove(string key);

    void OnMouseDown(ChartView view, MouseButtonEventArgs e);
    void OnMouseEnter(ChartView view, MouseEventArgs e);
    void OnMouseLeave(ChartView view, MouseEventArgs e);
    void OnMouseLeftButtonDown(ChartView view, MouseButtonEventArgs e);
    void OnMouseLeftButtonUp(ChartView view, MouseButtonEventArgs e);
    void OnMouseMove(ChartView view, MouseEventArgs e);
    void OnMouseRightButtonDown(ChartView view, MouseButtonEventArgs e);
    void OnMouseRightButtonUp(ChartView view, MouseButtonEventArgs e);
    void OnMouseUp(ChartView view, MouseButtonEventArgs e);
    void OnMouseWheel(ChartView view, MouseWheelEventArgs e);
    void OnMouseDoubleClick(ChartView view, MouseButtonEventArgs e);
}
