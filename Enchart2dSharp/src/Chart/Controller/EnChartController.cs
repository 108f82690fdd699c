/*
 * Keeps a keyed set of chart handlers and republishes WPF mouse events from a view as Rx streams
 * for those handlers. Each On* method reads the view's Chart. When the chart is non-null, it pairs
 * the chart with a copy of the WPF args and pushes the pair through the matching Subject. Add
 * attaches a handler by calling its OnAttached with this controller, and replacing or removing a
 * key disposes the handler that was there. Dispose disposes every registered handler and empties
 * the dictionary.
 */
#nullable disable

using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Input;
using Enchart2dSharp.Chart.Events;

namespace Enchart2dSharp.Chart.Controller;

internal class EnChartController : IEnChartController, IDisposable, IEnChartEvents
{
    /// <summary>
    /// At most one handler is stored per string key; Add and Remove are the paths that keep attach
    /// and dispose paired with that storage.
    /// </summary>
    public ConcurrentDictionary<string, IEnChartHandler> ChartHandlers { get; } = new ConcurrentDictionary<string, IEnChartHandler>();

    /// <summary>
    /// The finalizer passes false, which skips handler disposal, so handlers are only disposed
    /// through an explicit Dispose call.
    /// </summary>
    ~EnChartController()
    {
        Dispose(false);
    }

    private void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The values are copied to an array first, so the loop walks a fixed list even if the
            // dictionary changes while handlers are disposed.
            var handlers = ChartHandlers.Values.ToArray();
            foreach (var handler in handlers)
            {
                handler.Dispose();
            }
            // Clearing after the loop leaves no disposed handler reachable by key.
            ChartHandlers.Clear();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // All cleanup has run, so the finalizer is no longer needed.
        GC.SuppressFinalize(this);
    }

    public void Add(string key, EnChartHandler handler)
    {
        // A new key attaches the handler. An existing key with a different handler disposes the
        // old one and attaches the new one, while the same instance under the same key is left
        // untouched.
        ChartHandlers.AddOrUpdate(
            key,
            k =>
            {
                ((IEnChartHandler)handler).OnAttached(this);
                // The handler is stored through its IEnChartHandler interface, the same view that
                // Dispose and Remove later use.
                return handler;
            },
            (k, oldHandler) =>
            {
                // The handler already under this key stays attached as it is.
                if (oldHandler == handler) return handler;
                // The old handler is disposed before the replacement is attached, so the two are
                // never attached at once through this key.
                oldHandler.Dispose();
                ((IEnChartHandler)handler).OnAttached(this);
                return handler;
            });
    }

    public void Remove(string key)
    {
        // An unknown key does nothing; a found handler is taken out of the dictionary before it is
        // disposed.
        if (ChartHandlers.TryRemove(key, out var handler))
        {
            handler.Dispose();
        }
    }

    /// <summary>
    /// Each stream is backed by a Subject, so OnNext delivers to current subscribers synchronously
    /// on the calling thread, and a subscriber that joins later never sees earlier events.
    /// </summary>
    private Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>> mouseDowns = new Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>>();
    public IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseDowns => mouseDowns;

    private Subject<EnChartEventPattern<EnChartMouseEventArgs>> mouseEnters = new Subject<EnChartEventPattern<EnChartMouseEventArgs>>();
    public IObservable<EnChartEventPattern<EnChartMouseEventArgs>> MouseEnters => mouseEnters;

    private Subject<EnChartEventPattern<EnChartMouseEventArgs>> mouseLeaves = new Subject<EnChartEventPattern<EnChartMouseEventArgs>>();
    public IObservable<EnChartEventPattern<EnChartMouseEventArgs>> MouseLeaves => mouseLeaves;

    private Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>> mouseLeftButtonDowns = new Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>>();
    public IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseLeftButtonDowns => mouseLeftButtonDowns;

    private Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>> mouseLeftButtonUps = new Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>>();
    public IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseLeftButtonUps => mouseLeftButtonUps;

    private Subject<EnChartEventPattern<EnChartMouseEventArgs>> mouseMoves = new Subject<EnChartEventPattern<EnChartMouseEventArgs>>();
    public IObservable<EnChartEventPattern<EnChartMouseEventArgs>> MouseMoves => mouseMoves;

    private Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>> mouseRightButtonDowns = new Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>>();
    public IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseRightButtonDowns => mouseRightButtonDowns;

    private Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>> mouseRightButtonUps = new Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>>();
    public IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseRightButtonUps => mouseRightButtonUps;

    private Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>> mouseUps = new Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>>();
    public IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseUps => mouseUps;

    private Subject<EnChartEventPattern<EnChartMouseWheelEventArgs>> mouseWheels = new Subject<EnChartEventPattern<EnChartMouseWheelEventArgs>>();
    public IObservable<EnChartEventPattern<EnChartMouseWheelEventArgs>> MouseWheels => mouseWheels;

    private Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>> mouseDoubleClicks = new Subject<EnChartEventPattern<EnChartMouseButtonEventArgs>>();
    public IObservable<EnChartEventPattern<EnChartMouseButtonEventArgs>> MouseDoubleClicks => mouseDoubleClicks;

    /// <summary>
    /// The same pattern is used by every On* method: events from a view with no chart are dropped,
    /// and otherwise the WPF args are copied into chart args before publishing.
    /// </summary>
    public void OnMouseDown(EnChartView view, MouseButtonEventArgs e)
    {
        var chart = view.Chart;
        if (chart != null)
        {
            mouseDowns.OnNext(new EnChartEventPattern<EnChartMouseButtonEventArgs>(chart, new EnChartMouseButtonEventArgs(e)));
        }
    }

    public void OnMouseEnter(EnChartView view, MouseEventArgs e)
    {
        var chart = view.Chart;
        if (chart != null)
        {
            mouseEnters.OnNext(new EnChartEventPattern<EnChartMouseEventArgs>(chart, new EnChartMouseEventArgs(e)));
        }
    }

    public void OnMouseLeave(EnChartView view, MouseEventArgs e)
    {
        var chart = view.Chart;
        if (chart != null)
        {
            mouseLeaves.OnNext(new EnChartEventPattern<EnChartMouseEventArgs>(chart, new EnChartMouseEventArgs(e)));
        }
    }

    public void OnMouseLeftButtonDown(EnChartView view, MouseButtonEventArgs e)
    {
        var chart = view.Chart;
        if (chart != null)
        {
            mouseLeftButtonDowns.OnNext(new EnChartEventPattern<EnChartMouseButtonEventArgs>(chart, new EnChartMouseButtonEventArgs(e)));
        }
    }

    public void OnMouseLeftButtonUp(EnChartView view, MouseButtonEventArgs e)
    {
        var chart = view.Chart;
        if (chart != null)
        {
            mouseLeftButtonUps.OnNext(new EnChartEventPattern<EnChartMouseButtonEventArgs>(chart, new EnChartMouseButtonEventArgs(e)));
        }
    }

    /// <summary>
    /// A new args object is built for every move, so subscribers can keep the position it captured.
    /// </summary>
    public void OnMouseMove(EnChartView view, MouseEventArgs e)
    {
        var chart = view.Chart;
        if (chart != null)
        {
            mouseMoves.OnNext(new EnChartEventPattern<EnChartMouseEventArgs>(chart, new EnChartMouseEventArgs(e)));
        }
    }

    public void OnMouseRightButtonDown(EnChartView view, MouseButtonEventArgs e)
    {
        var chart = view.Chart;
        if (chart != null)
        {
            mouseRightButtonDowns.OnNext(new EnChartEventPattern<EnChartMouseButtonEventArgs>(chart, new EnChartMouseButtonEventArgs(e)));
        }
    }

    public void OnMouseRightButtonUp(EnChartView view, MouseButtonEventArgs e)
    {
        var chart = view.Chart;
        if (chart != null)
        {
            mouseRightButtonUps.OnNext(new EnChartEventPattern<EnChartMouseButtonEventArgs>(chart, new EnChartMouseButtonEventArgs(e)));
        }
    }

    public void OnMouseUp(EnChartView view, MouseButtonEventArgs e)
    {
        var chart = view.Chart;
        if (chart != null)
        {
            mouseUps.OnNext(new EnChartEventPattern<EnChartMouseButtonEventArgs>(chart, new EnChartMouseButtonEventArgs(e)));
        }
    }

    /// <summary>
    /// The wheel copy carries Delta in addition to the button states and position.
    /// </summary>
    public void OnMouseWheel(EnChartView view, MouseWheelEventArgs e)
    {
        var chart = view.Chart;
        if (chart != null)
        {
            mouseWheels.OnNext(new EnChartEventPattern<EnChartMouseWheelEventArgs>(chart, new EnChartMouseWheelEventArgs(e)));
        }
    }

    /// <summary>
    /// Double clicks reuse the button-event args, so subscribers also get ButtonState and
    /// ChangedButton.
    /// </summary>
    public void OnMouseDoubleClick(EnChartView view, MouseButtonEventArgs e)
    {
        var chart = view.Chart;
        if (chart != null)
        {
            mouseDoubleClicks.OnNext(new EnChartEventPattern<EnChartMouseButtonEventArgs>(chart, new EnChartMouseButtonEventArgs(e)));
        }
    }
}
