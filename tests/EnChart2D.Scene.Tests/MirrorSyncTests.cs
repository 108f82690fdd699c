/*
 * Tests MirrorSync, which queues added, changed and removed nodes until Take hands them out. It
 * calls the callback it is given to post one frame request for each batch. _posted counts those
 * calls; xunit makes a new test class instance for each test, so the count starts at zero.
 */
using EnChart2D.Scene.Internal;
using Xunit;

namespace EnChart2D.Scene.Tests;

public class MirrorSyncTests
{
    private int _posted;
    private MirrorSync NewSync() => new(() => _posted++);

    [Fact]
    public void An_add_and_a_remove_in_one_frame_cancel_out()
    {
        var sync = NewSync();
        var node = Probe.Make();

        // A node added and then removed before Take leaves no entry in any of the three lists.
        sync.MarkAdded(node, null);
        sync.MarkRemoved(node);
        sync.Take(out var added, out var changed, out var removed);

        Assert.Empty(added);
        Assert.Empty(changed);
        Assert.Empty(removed);
    }

    [Fact]
    public void Repeated_changes_collapse_into_one_entry_and_one_posted_frame()
    {
        var sync = NewSync();
        var node = Probe.Make();

        sync.MarkDirty(node);
        sync.MarkDirty(node);
        sync.MarkDirty(node);
        sync.Take(out _, out var changed, out _);

        Assert.Same(node, Assert.Single(changed));
        Assert.Equal(1, _posted);

        // Take re-arms the frame, and the batch it handed out is a copy.
        sync.MarkDirty(Probe.Make());
        // The second post shows that Take re-armed the frame; changed still holding one node shows
        // that the batch handed out did not grow.
        Assert.Equal(2, _posted);
        Assert.Single(changed);
    }

    [Fact]
    public void Detach_drops_queued_adds_and_changes_keeps_removals_and_ignores_later_marks()
    {
        var sync = NewSync();
        var left = Probe.Make();
        sync.MarkAdded(Probe.Make(), null);
        sync.MarkDirty(Probe.Make());
        sync.MarkRemoved(left);

        // The removal queued before Detach survives, and the marks made after it are ignored;
        // _posted stays at 1 from the first mark.
        sync.Detach();
        sync.MarkDirty(Probe.Make());
        sync.MarkRemoved(Probe.Make());
        sync.Take(out var added, out var changed, out var removed);

        Assert.True(sync.IsDetached);
        Assert.Empty(added);
        Assert.Empty(changed);
        Assert.Same(left, Assert.Single(removed));
        Assert.Equal(1, _posted);
    }
}
