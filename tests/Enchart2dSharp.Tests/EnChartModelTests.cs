/*
 * Drives an EnChartModel through its public API: view settings read back and projection round
 * trips, BeginInvoke ordering on a single chart thread, frame delivery through Frames
 * subscriptions, the pool that hands out at most eight frames until they are restored, and
 * rejected creation or window input. The async tests complete a TaskCompletionSource from inside a
 * queued action and await it with a timeout. Because renders and BeginInvoke actions share one
 * queue, a final queued action marks the point where every earlier render or action has finished.
 */
using Enchart2dSharp.Chart;
using Enchart2dSharp.Core.Structs;
using Xunit;

namespace Enchart2dSharp.Tests;

/// <summary>
/// The charts are not disposed: EnChartModel.Dispose clears the model's EnChartView field, and that
/// WPF type does not load here, so Dispose is followed through the code instead.
/// </summary>
public class EnChartModelTests
{
    /// <summary>
    /// Bounds every await, so a chart thread that never runs the queued action fails the test after
    /// ten seconds instead of hanging it.
    /// </summary>
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

    [Fact]
    public void ViewReadsBackAndProjectsAroundTheCentre()
    {
        var chart = new EnChartModel("{}");
        Assert.True(chart.SetWindow(800, 600));
        Assert.True(chart.SetLonLat(129.0, 35.0));
        Assert.True(chart.SetScale(50000));
        Assert.True(chart.SetRotation(30));
        Assert.Equal((800, 600), chart.GetWindow());
        Assert.Equal(new EnLonLat(129.0, 35.0), chart.GetLonLat());
        Assert.Equal(50000, chart.GetScale());
        Assert.Equal(30, chart.GetRotation());

        // The centre maps to the middle of the 800 x 600 window, (400, 300), even with the 30
        // degree rotation applied.
        var mid = chart.LL2XY(129.0, 35.0);
        Assert.Equal(400, mid.X, 6);
        Assert.Equal(300, mid.Y, 6);
        var xy = chart.LL2XY(129.01, 35.02);
        // XY2LL must invert LL2XY to nine decimal places.
        var ll = chart.XY2LL(xy.X, xy.Y);
        Assert.Equal(129.01, ll.Lon, 9);
        Assert.Equal(35.02, ll.Lat, 9);

        // Translate moves the centre by screen units: the old centre now lies that far back.
        chart.Translate(100, -50);
        // The old centre was at (400, 300); after Translate(100, -50) it sits at (400 - 100, 300 +
        // 50) = (300, 350).
        var old = chart.LL2XY(129.0, 35.0);
        Assert.Equal(300, old.X, 6);
        Assert.Equal(350, old.Y, 6);
    }

    [Fact]
    public async Task BeginInvokeRunsActionsInOrderOnTheChartThread()
    {
        var chart = new EnChartModel("{}");
        // Written only on the chart thread and read only after done completes, which is queued
        // after all twenty adds.
        var runs = new List<(int Index, int Thread)>();
        var done = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        for (int i = 0; i < 20; i++)
        {
            // Copies the loop variable so each closure records its own index.
            int index = i;
            chart.BeginInvoke(() => runs.Add((index, Environment.CurrentManagedThreadId)));
        }
        chart.BeginInvoke(() => done.SetResult());

        await done.Task.WaitAsync(Timeout);
        Assert.Equal(Enumerable.Range(0, 20), runs.Select(r => r.Index));
        // Every action ran on the same thread, and that thread is not the test's own.
        Assert.Single(runs.Select(r => r.Thread).Distinct());
        Assert.NotEqual(Environment.CurrentManagedThreadId, runs[0].Thread);
    }

    [Fact]
    public async Task InvalidateDeliversAFrameOfTheWindowSize()
    {
        var chart = new EnChartModel("{}");
        Assert.True(chart.SetWindow(320, 200));
        var frame = new TaskCompletionSource<(int, int, int)>(TaskCreationOptions.RunContinuationsAsynchronously);
        using var subscription = chart.Frames.Subscribe(f =>
        {
            var size = (f.Width, f.Height, f.BufSize);
            f.Restore();
            frame.TrySetResult(size);
        });

        chart.Invalidate();

        // Four bytes per pixel: 320 * 200 * 4 = 256000.
        Assert.Equal((320, 200, 320 * 200 * 4), await frame.Task.WaitAsync(Timeout));
    }

    [Fact]
    public async Task FramesThatAreNotRestoredAreDroppedOnceThePoolOfEightIsOut()
    {
        var chart = new EnChartModel("{}");
        Assert.True(chart.SetWindow(4, 4));
        int frames = 0;
        // Frames are never restored, so each delivered frame stays out of the pool; Interlocked
        // covers the count written on the chart thread.
        using var subscription = chart.Frames.Subscribe(_ => Interlocked.Increment(ref frames));
        var rendered = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);

        for (int i = 0; i < 10; i++)
        {
            chart.Invalidate();
        }
        // Renders and actions share the chart's queue, so this runs after the ten renders.
        chart.BeginInvoke(() => rendered.SetResult());

        await rendered.Task.WaitAsync(Timeout);
        // Ten renders but eight frames: once eight are held, the last two renders find the pool
        // empty and deliver nothing.
        Assert.Equal(8, frames);
    }

    [Fact]
    public async Task RendersWithNoSubscriberStillLeaveAFrameForALaterSubscriber()
    {
        var chart = new EnChartModel("{}");
        Assert.True(chart.SetWindow(640, 480));
        // Nine renders with no subscriber must not leave the pool empty for a subscriber that
        // arrives afterwards.
        for (int i = 0; i < 9; i++)
        {
            chart.Invalidate();
        }
        await RunOnChartThread(chart);
        int frames = 0;
        using var subscription = chart.Frames.Subscribe(_ => Interlocked.Increment(ref frames));

        chart.Invalidate();
        await RunOnChartThread(chart);

        // The one render after subscribing delivers exactly one frame.
        Assert.Equal(1, frames);
    }

    [Fact]
    public async Task AFrameBothSubscribersRestoredIsNotHandedOutTwiceAtOnce()
    {
        var chart = new EnChartModel("{}");
        Assert.True(chart.SetWindow(4, 4));
        // Each subscriber restores the first frame it gets, as a view does, and holds the rest.
        IDisposable Subscribe(List<object> got) => chart.Frames.Subscribe(f =>
        {
            if (got.Count == 0)
            {
                f.Restore();
            }
            got.Add(f);
        });
        var first = new List<object>();
        using var a = Subscribe(first);
        using var b = Subscribe(new List<object>());

        for (int i = 0; i < 10; i++)
        {
            chart.Invalidate();
        }
        await RunOnChartThread(chart);

        var stillHeld = first.Skip(1).ToList();
        // Both subscribers restored the first frame, yet each frame the first subscriber still
        // holds must be a distinct object, so no frame is handed out twice while held.
        Assert.Equal(stillHeld.Count, stillHeld.Distinct().Count());
    }

    /// <summary>
    /// Renders and actions share the chart's queue, so this completes after every earlier render.
    /// </summary>
    private static Task RunOnChartThread(EnChartModel chart)
    {
        var done = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        chart.BeginInvoke(() => done.SetResult());
        return done.Task.WaitAsync(Timeout);
    }

    [Fact]
    public void CreationFailingWithAZeroHandleThrows()
    {
        // The engine refuses a settings DPI that is not positive and hands back no chart.
        Assert.Throws<Exception>(() => new EnChartModel("{\"dpi\": 0}"));
    }

    [Fact]
    public void RejectedWindowSizeReportsFalse()
    {
        var chart = new EnChartModel("{}");

        // A zero width is rejected and reported as false.
        Assert.False(chart.SetWindow(0, 600));
    }
}
