using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace EnChart2D.Scene.Internal;

/// <summary>
/// Lightweight synchronous observable used to broadcast sync
/// notifications along the scene hierarchy.
/// </summary>
internal sealed class SyncObservable
{
    /// <summary>
    /// Copy-on-write array: writers swap in a new array under the lock and readers take the
    /// reference without locking, so a broadcast always iterates a stable snapshot.
    /// </summary>
    private volatile IObserver<SyncContext>[] _observers = [];
    private readonly object _lock = new();

    /// <summary>
    /// Convenience overload that accepts bare delegates instead of a full
    /// <see cref="IObserver{T}"/>.
    /// </summary>
    /// <param name="onNext">Handler called for each emitted sync context.</param>
    /// <param name="onError">Optional handler for downstream errors; defaults to
    /// rethrowing on the thread pool.</param>
    public IDisposable Subscribe(Action<SyncContext> onNext, Action<Exception>? onError = null)
        => Subscribe(new ActionObserver(onNext, onError ?? DefaultErrorHandler));

    private IDisposable Subscribe(IObserver<SyncContext> observer)
    {
        ArgumentNullException.ThrowIfNull(observer);

        lock (_lock)
        {
            // A fresh array is built on each subscribe so that a broadcast already in progress
            // keeps its old snapshot; subscribing the same observer twice registers it twice.
            _observers = [.. _observers, observer];
        }

        return new Subscription(this, observer);
    }

    /// <summary>
    /// Forwards a sync context to all currently registered observers.
    /// Exceptions thrown by an observer are forwarded to its own <c>OnError</c>.
    /// </summary>
    internal void OnNext(SyncContext ctx)
    {
        // The snapshot is read once, so observers added or removed while handlers run only take
        // effect on the next broadcast.
        var observers = _observers;
        for (int i = 0; i < observers.Length; i++)
        {
            try { observers[i].OnNext(ctx); }
            catch (Exception ex)
            {
                // The observer's own error handler is tried first; if it throws too, that
                // exception goes to the default handler so the remaining observers are still
                // notified.
                try { observers[i].OnError(ex); }
                catch (Exception dispatchEx) { DefaultErrorHandler(dispatchEx); }
            }
        }
    }

    /// <summary>
    /// Signals that this observable will produce no further values and that all
    /// observers should be released.
    /// </summary>
    internal void OnCompleted()
    {
        IObserver<SyncContext>[] observers;
        lock (_lock)
        {
            // Swapping the array under the lock ensures each observer gets OnCompleted at most
            // once, even if this is called concurrently.
            observers = _observers;
            _observers = [];
        }
        foreach (var obs in observers)
        {
            // Exceptions from completion handlers are swallowed so one observer cannot stop the
            // others from completing.
            try { obs.OnCompleted(); } catch { }
        }
    }

    private void Remove(IObserver<SyncContext> observer)
    {
        lock (_lock)
        {
            // Removes every entry that is the same instance, so one Dispose drops all duplicates
            // of that observer.
            _observers = _observers.Where(o => !ReferenceEquals(o, observer)).ToArray();
        }
    }

    /// <summary>
    /// Rethrows on a thread-pool thread, where an unhandled exception normally ends the process
    /// rather than being lost inside the broadcast.
    /// </summary>
    private static void DefaultErrorHandler(Exception ex) =>
        ThreadPool.QueueUserWorkItem(_ => ExceptionDispatchInfo.Capture(ex).Throw());

    private sealed class Subscription : IDisposable
    {
        private SyncObservable? _source;
        private IObserver<SyncContext>? _observer;
        private int _disposed;

        public Subscription(SyncObservable source, IObserver<SyncContext> observer)
        {
            _source = source;
            _observer = observer;
        }

        public void Dispose()
        {
            // Exchange makes Dispose idempotent and safe across threads; only the first call
            // removes the observer.
            if (Interlocked.Exchange(ref _disposed, 1) == 0)
                _source!.Remove(_observer!);
        }
    }

    private sealed class ActionObserver : IObserver<SyncContext>
    {
        private readonly Action<SyncContext> _onNext;
        private readonly Action<Exception> _onError;

        public ActionObserver(Action<SyncContext> onNext, Action<Exception> onError)
        {
            _onNext = onNext;
            _onError = onError;
        }

        public void OnNext(SyncContext value) => _onNext(value);
        public void OnError(Exception error) => _onError(error);
        public void OnCompleted() { }
    }
}
