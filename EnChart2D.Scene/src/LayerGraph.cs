using System.Collections.Generic;
using EnChart2D.Scene.Internal;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace EnChart2D.Scene;

/// <summary>
/// A scene graph rooted in one EnMapLayer.
///
/// See <see cref="MirroredLayerGraph"/> for keeping a copy of a graph in sync on another layer.
/// </summary>
public sealed class LayerGraph : IDisposable
{
    /// <summary>
    /// The layer whose engine objects back every node; fixed for the graph's lifetime.
    /// </summary>
    public EnMapLayer Layer { get; }

    public IReadOnlyList<SceneNode> Roots => _roots;

    private readonly List<SceneNode> _roots = new();
    /// <summary>
    /// Maps each node's own engine id to its node; child engine objects without a node of their own
    /// are not keys.
    /// </summary>
    private readonly Dictionary<ulong, SceneNode> _idMap = new();
    /// <summary>
    /// One node per user-data key: a later node with an equal key replaces the earlier entry.
    /// </summary>
    private readonly Dictionary<object, SceneNode> _userDataMap = new();

    /// <summary>
    /// A scene graph is single-threaded: it must only be used from the UI thread that created it.
    /// </summary>
    private readonly int _ownerThreadId = Environment.CurrentManagedThreadId;

    /// <summary>Typed lookup by engine id.</summary>
    public SceneNode? FindById(ulong id)
    {
        ThrowIfWrongThread();
        // The native lookup may return a child object that has no node of its own.
        // Walk up the parent chain until a mapped node is found.
        EnObject? engine = Layer.FindObject(id);
        while (engine is not null)
        {
            // Only ids of node roots are mapped, so a hit here is always the nearest owning node.
            if (_idMap.TryGetValue(engine.Id, out var node))
                return node;
            engine = engine.Parent as EnObject;
        }
        return null;
    }

    /// <summary>Typed lookup by user-data key. O(1) via dictionary.</summary>
    public SceneNode? FindByUserData(object userData)
    {
        ThrowIfWrongThread();
        // Lookup uses the key's own Equals and GetHashCode, so equal but distinct keys find the
        // same node.
        return userData is null ? null : _userDataMap.GetValueOrDefault(userData);
    }

    public T? FindByUserData<T>(object userData) where T : SceneNode
        => FindByUserData(userData) as T;

    /// <summary>First node of type T anywhere in the graph.</summary>
    public T? Find<T>() where T : SceneNode
    {
        ThrowIfWrongThread();
        // Pre-order over roots in list order; after a removal that order reflects swap-removes,
        // not insertion.
        return All().OfType<T>().FirstOrDefault();
    }

    /// <summary>All nodes of type T anywhere in the graph.</summary>
    public IEnumerable<T> FindAll<T>() where T : SceneNode
    {
        ThrowIfWrongThread();
        // Lazy: the thread check runs now, but enumeration happens later on whatever thread
        // iterates.
        return All().OfType<T>();
    }

    /// <summary>Nodes hit at a data coordinate within <paramref name="tolerance"/>, in the
    /// order the engine reports them.</summary>
    public IReadOnlyList<SceneNode> FindByXY(double x, double y, uint tolerance = 1)
        => FindByXY<SceneNode>(x, y, tolerance);

    /// <summary>Typed variant of <see cref="FindByXY(double, double, uint)"/>.</summary>
    public IReadOnlyList<T> FindByXY<T>(double x, double y, uint tolerance = 1) where T : SceneNode
    {
        ThrowIfWrongThread();
        var ids = Layer.FindObjectFromXY(x, y, tolerance);
        // Empty hit list returns a shared empty array rather than allocating.
        if (ids.Count == 0) return Array.Empty<T>();

        var result = new List<T>(ids.Count);
        // Different ids can resolve to the same node when one is a child of another.
        var seen = new HashSet<SceneNode>(ReferenceEqualityComparer.Instance);
        foreach (var id in ids)
        {
            // Ids with no owning node, or whose node is not a T, are dropped; the first id
            // reaching a node fixes its place in the result.
            if (FindById(id) is T node && seen.Add(node))
                result.Add(node);
        }
        return result;
    }

    /// <summary>Pre-order visit every node in the graph.</summary>
    public void Traverse(Action<SceneNode> callback)
    {
        ThrowIfWrongThread();
        // Snapshot the list first: callbacks may Dispose or add nodes, which would otherwise
        // throw "collection modified during enumeration".
        foreach (var node in All().ToArray())
            // Skip nodes disposed by an earlier callback in this same traversal.
            if (!node.IsDisposed)
                callback(node);
    }

    /// <summary>
    /// Lazy and unsnapshotted: adding or disposing nodes while enumerating this throws.
    /// </summary>
    private IEnumerable<SceneNode> All()
    {
        foreach (var root in _roots)
            foreach (var n in root.Traverse())
                yield return n;
    }

    internal void Attach(SceneNode node, SceneNode? parent)
    {
        ThrowIfWrongThread();

        // The node's constructor cannot complete; dispose the fresh native object so it does not leak.
        if (_disposed)
        {
            // The node is not yet registered anywhere, so only its engine object needs releasing.
            node.Root.Dispose();
            throw new ObjectDisposedException(nameof(LayerGraph), "Cannot add a node to a disposed LayerGraph.");
        }

        // Registration happens before the parent link so FindById works inside the add
        // notification.
        _idMap[node.Root.Id] = node;

        if (parent is null)
        {
            // The sibling index equals the list slot it is about to occupy, letting SwapRemove
            // find it in O(1).
            node.SiblingIndex = _roots.Count;
            _roots.Add(node);
        }
        else
        {
            node.Parent = parent;
            node.SiblingIndex = parent._children.Count;
            parent._children.Add(node);
        }

        NotifyNodeAdded(node, parent);
    }

    internal void Detach(SceneNode node)
    {
        ThrowIfWrongThread();

        // A parentless node lives in the root list.
        SwapRemove(node.Parent?._children ?? _roots, node);

        // Flushes pending adds before reporting removal, so a sink sees the add before it can
        // cancel it.
        NotifyNodeRemoved(node);

        node.Parent = null;
        _idMap.Remove(node.Root.Id);
        // Clears the index entry only if it still points at this node; the node keeps its own
        // UserData value.
        ReindexUserData(node, node.UserData, null);
    }

    /// <summary>
    /// O(1) removal that moves the last element into the freed slot; the order of the remaining
    /// elements is not kept. The sibling index is usually exact; the lookup fallback only matters
    /// when it is stale.
    /// </summary>
    private static void SwapRemove(List<SceneNode> list, SceneNode node)
    {
        int index = node.SiblingIndex;
        // A stale or out-of-range index falls back to a linear search.
        if (index < 0 || index >= list.Count || !ReferenceEquals(list[index], node))
            index = list.IndexOf(node);
        // A node not in the list leaves the list unchanged and keeps its index.
        if (index < 0) return;

        int last = list.Count - 1;
        // When the node is last, this copies it onto itself and the following lines still remove
        // it and set -1.
        list[index] = list[last];
        // The moved element's index must follow it, or the next removal would search linearly.
        list[index].SiblingIndex = index;
        list.RemoveAt(last);
        node.SiblingIndex = -1;
    }

    // -------------------------------------------------------------------------
    //  Serialization
    // -------------------------------------------------------------------------

    public string ToJson()
    {
        ThrowIfWrongThread();
        // Only roots are converted here; each node serializes its own children recursively.
        var def = new LayerDef { Objects = _roots.ConvertAll(n => n.ToObjectDef()) };
        return SceneSerializer.Serialize(def);
    }

    public static LayerGraph FromJson(EnMapLayer layer, string json)
    {
        // Deserialization fails before any native object exists, so nothing needs disposing then.
        var def   = SceneSerializer.Deserialize(json);
        var graph = new LayerGraph(layer);
        try
        {
            // Nodes attach as they are built, so a failure leaves earlier ones attached to the
            // graph until it is disposed.
            foreach (var obj in def.Objects)
                LayerBuilder.Build(graph, null, obj);
        }
        catch
        {
            // LayerGraph has no finalizer: a graph that is never returned, and never disposed,
            // leaks its half-built native tree because the exception unwinds past this point.
            graph.Dispose();
            // Rethrows the original exception with its stack after cleanup.
            throw;
        }
        return graph;
    }

    // -------------------------------------------------------------------------
    //  Mirror protocol — the authoritative graph side.
    //  Call on the thread that owns the layer (its EnChart's graph thread).
    // -------------------------------------------------------------------------

    private List<MirrorSync> Sinks()
    {
        // Detached sinks are pruned lazily on each access rather than when they detach.
        _sinks.RemoveAll(s => s.IsDetached);
        return _sinks;
    }

    internal int MirrorCount => Sinks().Count;

    internal void NotifyNodeChanged(SceneNode node)
    {
        ThrowIfWrongThread();

        // A node added this frame is cloned whole when the frame syncs.
        var onMirrorLayer = node.Mirrored && !node.PendingAdd;
        // Unmirrored nodes never reach sinks, and pending adds will be captured whole by MarkAdded
        // at flush time.
        if (!onMirrorLayer) return;

        foreach (var sink in Sinks())
            sink.MarkDirty(node);
    }

    internal void NotifyNodeAdded(SceneNode node, SceneNode? parent)
    {
        // Set before queueing so state changes in the same turn are not also sent as changes.
        node.PendingAdd = true;
        _pendingAdds.Add(new(node, parent));
        // Coalesces all adds of one turn into a single posted flush.
        if (_flushScheduled) return;
        _flushScheduled = true;
        Layer.EnChart.BeginInvoke(FlushPendingAdds);
    }

    internal void NotifyNodeRemoved(SceneNode node)
    {
        // Removal can precede the posted flush; flushing now keeps add and remove in order for the
        // sinks.
        FlushPendingAdds();

        if (!node.Mirrored) return;

        foreach (var sink in Sinks())
            sink.MarkRemoved(node);
    }

    private void FlushPendingAdds()
    {
        // Cleared first so adds made during Update() schedule a fresh flush.
        _flushScheduled = false;
        if (_pendingAdds.Count == 0) return;

        // Copied because Update() may add nodes, which would append to the live list.
        var adds = _pendingAdds.ToArray();
        _pendingAdds.Clear();

        foreach (var (n, _) in adds)
        {
            // A node that already ran Update(), e.g. as a child of an earlier entry, is not
            // updated again.
            if (!n.IsDisposed && !n.HasUpdated)
            {
                // A failing Update() is logged so the rest of the batch still updates and mirrors.
                try { n.RunUpdate(); }
                catch (Exception e) { SceneLog.Error($"Initial Update() of '{n.GetType().FullName}'", e); }
            }
        }

        // Cleared only after every Update(), so changes during those updates are not reported
        // separately.
        foreach (var (n, _) in adds)
            n.PendingAdd = false;

        var sinks = Sinks();
        foreach (var (n, p) in adds)
        {
            // Nodes disposed during Update() were already removed and must not be announced as
            // added.
            if (n.IsDisposed || !n.Mirrored) continue;
            foreach (var sink in sinks) sink.MarkAdded(n, p);
        }
    }

    /// <summary>
    /// Registers a consumer and queues the nodes currently eligible for mirroring into it as its
    /// initial snapshot; everything afterwards is delivered incrementally by
    /// <see cref="MirrorSync"/>. Graph thread.
    /// </summary>
    internal MirrorSync AttachSyncSink(Action schedule)
    {
        ThrowIfWrongThread();
        // Checked before flushing so a disposed graph never runs Update() or posts work.
        ObjectDisposedException.ThrowIf(_disposed, this);
        // Flushes first so pending nodes enter the snapshot once, rather than again through the
        // flush.
        FlushPendingAdds();

        var sink = new MirrorSync(schedule);
        // Snapshot is taken under the graph thread, so no change can slip between it and
        // registration.
        foreach (var root in _roots)
            EnqueueSubtree(sink, root, null);

        _sinks.Add(sink);
        return sink;
    }

    private static void EnqueueSubtree(MirrorSync sink, SceneNode node, SceneNode? parent)
    {
        // An unmirrored node also excludes its whole subtree, matching how Mirrored is inherited.
        if (!node.Mirrored) return;
        sink.MarkAdded(node, parent);

        var children = node.Children;
        for (int i = 0; i < children.Count; i++)
            EnqueueSubtree(sink, children[i], node);
    }

    // -------------------------------------------------------------------------
    //  UserData index maintenance
    // -------------------------------------------------------------------------

    /// <summary>
    /// Updates the user-data index for a node whose tag changed. Key == null means the tag is
    /// being cleared.
    /// </summary>
    internal void ReindexUserData(SceneNode node, object? oldKey, object? newKey)
    {
        // Removes the old entry only if this node owns it; another node may hold an equal key.
        if (oldKey is not null && _userDataMap.TryGetValue(oldKey, out var existing)
            && ReferenceEquals(existing, node))
        {
            _userDataMap.Remove(oldKey);
        }

        // A new key overwrites any other node's entry with an equal key.
        if (newKey is not null)
            _userDataMap[newKey] = node;
    }

    public bool IsDisposed => _disposed;

    private bool _flushScheduled;
    private bool _disposed;
    private readonly List<MirrorSync> _sinks = new();
    private readonly List<MirrorSync.AddEntry> _pendingAdds = new();

    public void Dispose()
    {
        ThrowIfWrongThread();
        // Idempotent: a second Dispose does nothing.
        if (_disposed) return;
        _disposed = true;

        // Copied because each root's Dispose removes it from the root list.
        foreach (var root in _roots.ToArray())
            root.Dispose();
        _roots.Clear();

        // Sinks are detached only after the roots are disposed, so those removals still reach
        // them.
        foreach (var sink in _sinks)
            sink.Detach();
        _sinks.Clear();

        _idMap.Clear();
        _userDataMap.Clear();
    }

    /// <summary>
    /// The creating thread becomes the owner; build the graph on the thread that will use it.
    /// </summary>
    public LayerGraph(EnMapLayer layer) => Layer = layer;

    internal LayerGraph(EnMapLayer layer, bool isMirror) : this(layer) => IsMirror = isMirror;

    public bool IsMirror { get; }

    /// <summary>
    /// Rejects calls from any thread other than the one that created this graph.
    /// The graph, its handles and its events are single-threaded — mutating it from another
    /// thread (e.g. a server task) races the engine and can crash native code outright.
    /// </summary>
    internal void ThrowIfWrongThread(
        [System.Runtime.CompilerServices.CallerMemberName] string? caller = null)
    {
        // Compares managed thread ids, so any other thread fails even if it is idle.
        if (Environment.CurrentManagedThreadId != _ownerThreadId)
        {
            throw new InvalidOperationException(
                $"'{caller}' was called from thread {Environment.CurrentManagedThreadId}, " +
                $"but this scene graph belongs to thread {_ownerThreadId} (the thread that created it). " +
                $"Scene graphs are single-threaded — marshal the call with EnChart.BeginInvoke.");
        }
    }
}
