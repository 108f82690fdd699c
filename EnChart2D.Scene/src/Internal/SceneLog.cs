using System.Diagnostics;

namespace EnChart2D.Scene.Internal;

/// <summary>
/// Trace logging for boundaries whose exceptions callers do not observe — user delegates fired
/// from scene handlers, serialization in fire-and-forget sends — so a failure would otherwise
/// disappear silently.
/// </summary>
internal static class SceneLog
{
    /// <summary>
    /// Trace.TraceError writes to the configured trace listeners; with none attached the message
    /// goes only to the default listener.
    /// </summary>
    public static void Error(string what, Exception ex) =>
        Trace.TraceError($"[EnChart2D.Scene] {what} failed: {ex}");
}
