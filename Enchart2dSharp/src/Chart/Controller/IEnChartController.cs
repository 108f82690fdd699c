/*
 * Contract for a controller that keeps chart handlers under string keys and receives the view's
 * WPF mouse events, one method per event kind, each passing the view together with the raw event
 * arguments.
 */
using System;
using System.Windows.Input;

namespace Enchart2dSharp.Chart.Controller
{
    public interface IEnChartController : IDisposable
    {
        /// <summary>
        /// The key given here is the one Remove takes to drop that handler.
        /// </summary>
        public void Add(string key,EnChartHandler handler);
        public void Remove(string key);


        void OnMouseDown(EnChartView view, MouseButtonEventArgs e);
        void OnMouseEnter(EnChartView view, MouseEventArgs e);
        void OnMouseLeave(EnChartView view, MouseEventArgs e);
        void OnMouseLeftButtonDown(EnChartView view, MouseButtonEventArgs e);
        void OnMouseLeftButtonUp(EnChartView view, MouseButtonEventArgs e);
        void OnMouseMove(EnChartView view, MouseEventArgs e);
        void OnMouseRightButtonDown(EnChartView view, MouseButtonEventArgs e);
        void OnMouseRightButtonUp(EnChartView view, MouseButtonEventArgs e);
        void OnMouseUp(EnChartView view, MouseButtonEventArgs e);
        void OnMouseWheel(EnChartView view, MouseWheelEventArgs e);
        void OnMouseDoubleClick(EnChartView view, MouseButtonEventArgs e);

    }
}
