namespace EnChart2D.Scene;

/// <summary>Number of source nodes added, changed, and removed in one applied batch.</summary>
public readonly struct SyncContext
{
    public MirroredLayerGraph Graph { get; init; }
    public int AddedCount { get; init; }
    public int ChangedCount { get; init; }
    public int RemovedCount { get; init; }
    /// <summary>
    /// True for a frame whose queued entries were all cancelled or drained.
    /// </summary>
    public bool IsEmpty => AddedCount == 0 && ChangedCount == 0 && RemovedCount == 0;
}
