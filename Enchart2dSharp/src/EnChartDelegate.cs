using System.Collections.Concurrent;

namespace Enchart2dSharp;

using static Enchart2dApi;

/// <summary>
/// Tools for converting the C# closure to the C enchart2d_delegate callback
/// </summary>
internal sealed class EnChartDelegate : IDisposable
{
    // Delegates itself are managed by your code. However, the delegates passed to unmanaged code need to stay alive for as long as the unmanaged code expects to call them back.
    // https://learn.microsoft.com/en-us/dotnet/standard/native-interop/best-practices
    // https://stackoverflow.com/a/14049939

    private readonly ConcurrentDictionary<enchart2d_delegate, byte> _delegates = [];

    /// <summary>
    /// Returns null for a null action so that no callback is created or kept alive.
    /// </summary>
    public enchart2d_delegate? Invoke(Action action)
    {
        if (action is null)
        {
            return null;
        }

        // callback must be defined explicitly to allow the lambda to have a reference to it
        enchart2d_delegate? callback = null;
        // The callback is one-shot: once it runs, it removes itself from the set, so only
        // callbacks that have not yet fired stay rooted.
        callback = () =>
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                // An exception must not escape into the native caller, so it is logged here and
                // swallowed.
                Console.WriteLine(e);
            }
            finally
            {
                // Removal happens in finally, so the delegate is unrooted even when the action
                // throws.
                if (callback != null)
                {
                    _ = _delegates.TryRemove(callback, out _);
                }
            }
        };

        // Rooting the delegate here keeps it from being collected while native code still holds
        // the pointer.
        _ = _delegates.TryAdd(callback, 0);

        return callback;
    }

    public void Dispose()
    {
        _delegates.Clear();
    }
}
