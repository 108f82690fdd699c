/*
 * Base class for chart input handlers. The chart hands a handler its event streams through the
 * internal OnAttached, which stores them and then calls the subclass hook, where the subclass
 * registers callbacks with the protected helpers. Every helper subscribes to one stream with the
 * same cancellation token, so a single Dispose detaches all callbacks at once. A helper called
 * before attachment does nothing, because the stream source is still null.
 */
using Enchart2dSharp.Chart.Events;
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;

namespace Enchart2dSharp.Chart.Controller
{
    public abstract class EnChartHandler : IEnChartHandler, IDisposable
    {
        /// <summary>
        /// Shared by every subscription made through the helpers; cancelling it ends them all.
        /// </summary>
        CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        IEnChartEvents? _chartEvents;
        /// <summary>
        /// Runs right after the event source is stored; subclasses register their callbacks here.
        /// </summary>
        protected abstract void OnAttached();
        public void Dispose()
        {
            // Cancel must come before Dispose: the Rx token overload unsubscribes on cancellation,
            // and disposing the source alone would leave the callbacks attached.
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
        }
        /// <summary>
        /// Each helper like this one subscribes the callback to the matching stream; the
        /// subscription lives until Dispose cancels the token.
        /// </summary>
        protected void MouseEnters(Action<EnChartEventPattern<EnChartMouseEventArgs>> observer)
        {
            _chartEvents?.MouseEnters.Subscribe(observer, _cancellationTokenSource.Token);
            
        }

        protected void MouseLeaves(Action<EnChartEventPattern<EnChartMouseEventArgs>> observer)
        {
            _chartEvents?.MouseLeaves.Subscribe(observer, _cancellationTokenSource.Token);
           
        }

        protected void MouseMoves(Action<EnChartEventPattern<EnChartMouseEventArgs>> observer)
        {
            _chartEvents?.MouseMoves.Subscribe(observer, _cancellationTokenSource.Token);
            
        }

        protected void MouseWheels(Action<EnChartEventPattern<EnChartMouseWheelEventArgs>> observer)
        {
            _chartEvents?.MouseWheels.Subscribe(observer, _cancellationTokenSource.Token);
            
        }

        protected void MouseUps(Action<EnChartEventPattern<EnChartMouseButtonEventArgs>> observer)
        {
            _chartEvents?.MouseUps.Subscribe(observer, _cancellationTokenSource.Token);
            
        }

        protected void MouseDowns(Action<EnChartEventPattern<EnChartMouseButtonEventArgs>> observer)
        {
            _chartEvents?.MouseDowns.Subscribe(observer, _cancellationTokenSource.Token);
            
        }

        protected void MouseLeftButtonUps(Action<EnChartEventPattern<EnChartMouseButtonEventArgs>> observer)
        {
            _chartEvents?.MouseLeftButtonUps.Subscribe(observer, _cancellationTokenSource.Token);
            
        }

        protected void MouseLeftButtonDowns(Action<EnChartEventPattern<EnChartMouseButtonEventArgs>> observer)
        {
            _chartEvents?.MouseLeftButtonDowns.Subscribe(observer, _cancellationTokenSource.Token);
            
        }

        protected void MouseRightButtonUps(Action<EnChartEventPattern<EnChartMouseButtonEventArgs>> observer)
        {
            _chartEvents?.MouseRightButtonUps.Subscribe(observer, _cancellationTokenSource.Token);
            
        }

        protected void MouseRightButtonDowns(Action<EnChartEventPattern<EnChartMouseButtonEventArgs>> observer)
        {
            _chartEvents?.MouseRightButtonDowns.Subscribe(observer, _cancellationTokenSource.Token);
            
        }

        protected void MouseDoubleClicks(Action<EnChartEventPattern<EnChartMouseButtonEventArgs>> observer)
        {
            _chartEvents?.MouseDoubleClicks.Subscribe(observer, _cancellationTokenSource.Token);          
        }
        void IEnChartHandler.OnAttached(IEnChartEvents events)
        {
            // Stored first so the helpers called from the hook see a non-null source.
            _chartEvents = events;
            OnAttached();
        }

        
    }


    
}
