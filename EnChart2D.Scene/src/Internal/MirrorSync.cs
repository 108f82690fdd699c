using System.Collections.Concurrent;

namespace EnChart2D.Scene.Internal;

/// <summary>
/// <para>Copies incremental changes from one source graph to one mirror graph.</para>
///
/// <para>Nodes changed, added, or removed are collected until the next scheduled
/// mirror frame. This avoids full-tree scans.</para>
/// </summary>
/// <remarks>
/// The sink is attached to <see cref="LayerGraph._sinks"/>. On that thread, every structural
/// notification calls <see cref="MarkAdded"/> or <see cref="MarkRemoved"/>, then schedules a
/// mirror frame. State changes call <see cref="MarkDirty"/>. Notifications from the same UI
/// turn are grouped in the consumer queue and taken later by one serialized mirror task.
/// </remarks>
internal sealed class MirrorSync
{
    /// <summary>Set by Detach; read and written under <see cref="_gate"/>.</summary>
    private bool _detached;

    /// <summary>
    /// Guards the queues: marks come from the graph thread, Take and Detach from the mirror thread.
    /// </summary>
    internal readonly object _gate = new();

    private readonly List<SceneNode> _changed = new();
    private readonly HashSet<SceneNode> _changedSet = new(ReferenceEqualityComparer.Instance);
    private readonly List<AddEntry> _added = new();
    /// <summary>
    /// A set: removing the same node twice queues it once.
    /// </summary>
    private readonly HashSet<SceneNode> _removed = new(ReferenceEqualityComparer.Instance);
    /// <summary>The posting task is still queued.</summary>
    private bool _scheduled;

    /// <summary>Graph thread. True once Detach() has run; graph observers drop this sink lazily.</summary>
    internal bool IsDetached
    {
        get { lock (_gate) return _detached; }
    }

    /// <summary>Root-level entry: parent is null. Children active later are reached through
    /// their root's MarkAdded recursion.</summary>
    internal readonly record struct AddEntry(SceneNode Node, SceneNode? Parent);

    /// <param name="post">
    /// Posts the serialized UI-to-mirror-thread sync task for the owning graph's layer.
    /// Graph thread.
    /// </param>
    internal MirrorSync(Action post) => _post = post;
    private readonly Action _post;

    /// <summary>Graph thread.</summary>
    internal void MarkDirty(SceneNode node)
    {
        lock (_gate)
        {
            // Once detached, marks return before Schedule, so no further frames are requested.
            if (_detached) return;
            // The set dedupes; the list is separate from the set that Take copies.
            if (_changedSet.Add(node))
                _changed.Add(node);
            Schedule();
        }
    }

    /// <summary>Graph thread. Must follow a <see cref="MarkAdded"/> for the same node — only a
    /// mirrored node can be marked removed.</summary>
    internal void MarkRemoved(SceneNode node)
    {
        lock (_gate)
        {
            if (_detached) return;
            // A node added and removed before the frame runs cancels out; nothing reaches the
            // mirror and no frame is scheduled.
            for (int i = 0; i < _added.Count; i++)
            {
                if (ReferenceEquals(_added[i].Node, node))
                {
                    _added.RemoveAt(i);
                    return;
                }
            }

            _removed.Add(node);
            Schedule();
        }
    }

    /// <summary>
    /// Graph thread — called for a mirrored node's add entry in order (parents before
    /// children). Duplicate adds are harmless no-ops on the receiver (mirror nodes are never
    /// added for a source that already has one).
    /// </summary>
    internal void MarkAdded(SceneNode node, SceneNode? parent)
    {
        lock (_gate)
        {
            if (_detached) return;
            _added.Add(new(node, parent));
            Schedule();
        }
    }

    private void Schedule()
    {
        // At most one frame is posted until Take resets the flag.
        if (_scheduled) return;
        _scheduled = true;

        // Prevents repeated task creation. One task handles the frame's sync work.
        try { _post(); }
        catch { _scheduled = false; throw; }
    }
    /// <summary>Mirror thread. Moves the whole queued frame out: source changes, additions,
    /// then removals.</summary>
    internal void Take(out List<AddEntry> added, out HashSet<SceneNode> changed, out List<SceneNode> removed)
    {
        lock (_gate)
        {
            // Reset first so marks arriving after this lock post a new frame.
            _scheduled = false;

            added = new(_added);
            _added.Clear();

            // Changes come from the dedupe set, so order is lost but each node appears once; the
            // copy keeps reference identity, so nodes that compare equal stay apart.
            changed = new(_changedSet, ReferenceEqualityComparer.Instance);
            _changed.Clear();
            _changedSet.Clear();

            removed = new(_removed);
            _removed.Clear();
        }
    }

    /// <summary>Mirror thread. Stops further notifications and drops queued additions and changes.</summary>
    internal void Detach()
    {
        lock (_gate)
        {
            _detached = true;
            // Marks arriving before graph pruning are ignored. Pending removals are kept, so a
            // Take after detaching can still report nodes that left.
            _scheduled = false;
            _changed.Clear(); _changedSet.Clear(); _added.Clear();
        }
    }
}
