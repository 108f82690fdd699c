using System.Collections.Generic;
using EnChart2D.Scene.Internal;
using Enchart2dSharp.Layers;

namespace EnChart2D.Scene;

/// <summary>
/// Keeps <see cref="Mirror"/> in sync with its source graph.
/// </summary>
public sealed class MirroredLayerGraph : IDisposable
{
    private readonly LayerGraph _source;
    private readonly LayerGraph _mirror;
    private MirrorSync? _sync;
    private bool _disposed;

    public LayerGraph Mirror => _mirror;

    public event Action<SyncContext>? Synced;
    public event Action<Exception>? SyncFailed;

    /// <summary>Creates a mirror of <paramref name="source"/> on the mirror layer's thread, passes it to
    /// <paramref name="onCreated"/>, then attaches it to the source.</summary>
    public static void Create(EnMapLayer mirrorLayer, LayerGraph source,
        Action<MirroredLayerGraph>? onCreated = null)
    {
        // Runs on the mirror layer's thread so the mirror graph is owned by that thread.
        mirrorLayer.EnChart.BeginInvoke(() =>
        {
            var mirror = new MirroredLayerGraph(mirrorLayer, source);
            try
            {
                // Mirror-side startup setup, such as adding non-mirroring nodes.
                onCreated?.Invoke(mirror);
            }
            catch (Exception e)
            {
                // A failed setup leaves no mirror attached to the source.
                mirror.Dispose();
                SceneLog.Error("MirroredLayerGraph onCreated callback", e);
                return;
            }

            // Attach on the source layer's thread, where the initial snapshot is taken.
            source.Layer.EnChart.BeginInvoke(mirror.AttachToSource);
        });
    }

    private readonly object _gate = new();
    // Reference identity: source and mirror equality must be object identity, never the
    // reference-type default that invokes node equality implementations.
    private readonly Dictionary<SceneNode, SceneNode> _nodeMap =
        new(ReferenceEqualityComparer.Instance);

    private MirroredLayerGraph(EnMapLayer mirrorLayer, LayerGraph source)
    {
        _source = source;
        // The mirror graph is created here, so this constructor must run on the mirror layer's
        // thread.
        _mirror = new LayerGraph(mirrorLayer, isMirror: true);
    }

    private void AttachToSource()
    {
        lock (_gate)
        {
            // Dispose may have won the race before this posted attach ran.
            if (_disposed) return;

            if (_source.IsDisposed) return;

            // Under the gate so Dispose cannot miss the sink it must detach.
            _sync = _source.AttachSyncSink(ScheduleSync);
        }

        // Posts the first frame that delivers the initial snapshot.
        ScheduleSync();
    }

    /// <summary>Posts one sync frame to the mirror layer's thread.</summary>
    private void ScheduleSync()
        => _mirror.Layer.EnChart.BeginInvoke(SyncFrame);

    private void SyncFrame()
    {
        MirrorSync? sync;
        lock (_gate)
        {
            if (_disposed) return;
            // Read under the gate, then used outside it so sink locking never nests inside this
            // gate.
            sync = _sync;
        }

        if (sync is null) return;

        // Take every change recorded since the last frame, then apply state changes,
        // additions and removals in that order.
        sync.Take(out var added, out var changed, out var removed);
        SyncErrors error = default;

        // Changes are applied before adds, so a node added in this frame is copied whole instead.
        foreach (var source in changed)
        {
            // A change for a node with no mirror yet is skipped; its later add copies the current
            // state.
            if (!_nodeMap.TryGetValue(source, out var receiver)) continue;

            try { receiver.CopyStateFrom(source, copyUserData: true); }
            catch (Exception e) { CollectError(e, "update", source, ref error); }
        }

        foreach (var (source, sourceParent) in added)
        {
            // Entries arrive parents first; an entry whose parent has no mirror is skipped.
            if (_nodeMap.ContainsKey(source)) continue;

            try
            {
                SceneNode? receiverParent = null;
                // Orphans are skipped without error when their parent failed or was never
                // mirrored.
                if (sourceParent is not null && !_nodeMap.TryGetValue(sourceParent, out receiverParent))
                    continue;

                _nodeMap[source] = LayerBuilder.CreateCopy(source, _mirror, receiverParent,
                                                  copyUserData: true);
            }
            catch (Exception e)
            {
                CollectError(e, "add", source, ref error);
            }
        }

        foreach (var source in removed)
        {
            // Removes the mapping even if Dispose throws, so a retry is never attempted.
            if (_nodeMap.Remove(source, out var receiver))
            {
                try { receiver.Dispose(); }
                catch (Exception e) { CollectError(e, "remove", source, ref error); }
            }
        }

        // Per-item failures are reported once, after the whole frame has been applied.
        if (error.errors is not null)
            RaiseSyncFailed(new AggregateException(
                $"{error.errors.Count} item(s) failed to sync to the mirror; the rest of the frame was applied.",
                error.errors));

        var handler = Synced;
        if (handler is null) return;

        var context = new SyncContext
        {
            Graph        = this,
            AddedCount   = added.Count,
            ChangedCount = changed.Count,
            RemovedCount = removed.Count,
        };
        // Each observer runs separately; one failing callback does not stop the rest.
        foreach (var callback in handler.GetInvocationList().Cast<Action<SyncContext>>())
        {
            try { callback(context); }
            catch (Exception e) { RaiseSyncFailed(e); }
        }
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    private struct SyncErrors { public List<Exception>? errors; }

    private void RaiseSyncFailed(Exception error)
    {
        var handler = SyncFailed;
        // With no subscriber the error is logged instead of lost.
        if (handler is null)
        {
            SceneLog.Error("Mirror sync", error);
            return;
        }

        // Keep unrelated observers running if one observer's callback is faulty.
        foreach (var callback in handler.GetInvocationList().Cast<Action<Exception>>())
            try { callback(error); }
            catch (Exception e) { SceneLog.Error("SyncFailed handler", e); }
    }

    private static void CollectError(Exception ex, string stage, SceneNode source, ref SyncErrors errors)
    {
        (errors.errors ??= new()).Add(new InvalidOperationException(
            $"Mirror {stage} failed for '{source.GetType().FullName}'.", ex));
    }

    public void Dispose()
    {
        // Must be called on the mirror layer's thread.
        Mirror.ThrowIfWrongThread();

        MirrorSync? sync;
        lock (_gate)
        {
            // A second Dispose returns without effect.
            if (_disposed) return;
            _disposed = true;
            sync = _sync;
            _sync = null;
        }

        // Drop the graph-side watch set, otherwise every later StateChanged on
        // the mirrored source nodes would keep queueing into a dead sync.
        sync?.Detach();

        // Handlers are dropped so a frame already posted cannot reach old subscribers.
        Synced     = null;
        SyncFailed = null;
        _mirror.Dispose();
        // SyncFrame returns early once disposed, so clearing after the mirror disposes is safe.
        _nodeMap.Clear();
    }
}
