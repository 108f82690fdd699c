namespace EnChart2D.Scene.Internal;

/// <summary>
/// Collects mutations from a <see cref="Scene"/> so they can be handed to interested parties
/// as a batch.
///
/// <para>
/// Only structure moves across the batch: which node was added where, which nodes changed, and
/// which left. Reading what a node <i>is</i> waits for the moment the batch is applied — by which
/// time any number of later edits have landed, and the node shows its latest state, not the one
/// that was current when the change was noticed.
/// </para>
///
/// <para>
/// Every mutation takes a lock. Nodes are edited from whatever thread the host uses, and the
/// drain runs wherever the consumer is attached.
/// </para>
/// </summary>
internal sealed class MirrorSync
{
    /// <summary>
    /// A node addition: the node and the parent it was added under.
    /// </summary>
    internal readonly record struct AddEntry(SceneNode Node, SceneNode? Parent);

    private readonly object _lock = new();
    private readonly Action _schedule;

    private List<AddEntry> _added = new();
    private List<AddEntry> _addedTaken = new();
    /// <summary>
    /// Reference equality keeps two distinct nodes apart even when their Equals would report them
    /// equal.
    /// </summary>
    private HashSet<SceneNode> _changed = new(ReferenceEqualityComparer.Instance);
    private HashSet<SceneNode> _changedTaken = new(ReferenceEqualityComparer.Instance);
    private List<SceneNode> _removed = new();
    private List<SceneNode> _removedTaken = new();
    private int _scheduled;

    /// <param name="schedule">Asks for <see cref="Take"/> to be called later, once.</param>
    public MirrorSync(Action schedule) => _schedule = schedule;

    /// <summary>True once it no longer records changes.</summary>
    public bool IsDetached => _detached;

    public void MarkAdded(SceneNode node, SceneNode? parent)
    {
        lock (_lock)
        {
            // Once detached, marks return before Schedule, so no further wakeups are requested.
            if (_detached) return;
            _added.Add(new AddEntry(node, parent));
        }
        Schedule();
    }

    /// <summary>
    /// Names a node whose state moved. Repeats collapse: the node is re-read once at drain time
    /// anyway, so thirty edits are one read.
    /// </summary>
    public void MarkDirty(SceneNode node)
    {
        lock (_lock)
        {
            // HashSet.Add returns false for a node already pending, so repeated marks neither
            // duplicate it nor wake the consumer again.
            if (_detached || !_changed.Add(node)) return;
        }
        Schedule();
    }

    public void MarkRemoved(SceneNode node)
    {
        lock (_lock)
        {
            if (_detached) return;
            _removed.Add(node);
        }
        Schedule();
    }

    /// <summary>
    /// Wraps the wakeup in a flag, so a burst of edits rings the doorbell once rather than once
    /// per edit. The flag is cleared at the start of <see cref="Take"/>, before the batch is
    /// swapped out, so a change that lands mid-drain asks for another drain.
    /// </summary>
    private void Schedule()
    {
        // Only the caller that turns the flag from 0 to 1 invokes the callback; it runs outside
        // the lock so the consumer's scheduling cannot block writers.
        if (Interlocked.Exchange(ref _scheduled, 1) == 0) _schedule();
    }

    /// <summary>
    /// Hands over everything recorded since the last call, leaving the collector empty and the
    /// wakeup armed again. The returned collections are <i>reused</i>: they are valid until the
    /// next Take, so copy out anything that needs to outlive that.
    /// </summary>
    public void Take(
        out List<AddEntry> added,
        out HashSet<SceneNode> changed,
        out List<SceneNode> removed
    )
    {
        // Clearing the flag before the lock means a mark that arrives while the batch is swapped
        // out schedules one more drain instead of being left waiting with no wakeup.
        Interlocked.Exchange(ref _scheduled, 0);

        lock (_lock)
        {
            // These cleared collections hold the batch handed out by the previous Take, which is
            // why that batch stays valid only until this call.
            _addedTaken.Clear();
            _changedTaken.Clear();
            _removedTaken.Clear();

            // Swap rather than copy: both pairs of collections keep their capacity, so no
            // batch has to reallocate them.
            (_added, _addedTaken) = (_addedTaken, _added);
            (_changed, _changedTaken) = (_changedTaken, _changed);
            (_removed, _removedTaken) = (_removedTaken, _removed);
        }

        // Handed out after the lock is released; writers are by then filling the other set of
        // collections.
        added = _addedTaken;
        changed = _changedTaken;
        removed = _removedTaken;
    }

    private volatile bool _detached;

    /// <summary>
    /// Stops recording: later marks are ignored and pending additions and changes are dropped.
    /// </summary>
    public void Detach()
    {
        lock (_lock)
        {
            // Pending removals are kept, so a drain after detaching can still report nodes that
            // left.
            _detached = true;
            _added.Clear();
            _changed.Clear();
        }
    }
}
