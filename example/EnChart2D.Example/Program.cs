using Enchart2dSharp.Chart;

// A chart of 800 x 600 pixels over Busan harbour at 1:50000, turned 15 degrees. A WPF program
// disposes its EnChart, which disposes the model; the model's Dispose needs WPF, which this
// console example does not load, so the chart lives until the process ends.
var chart = new EnChartModel("{\"dpi\": 96}");
chart.SetWindow(800, 600);
chart.SetLonLat(129.04, 35.10);
chart.SetScale(50000);
chart.SetRotation(15);
Console.WriteLine($"window {chart.GetWindow()}, centre {chart.GetLonLat()}, scale 1:{chart.GetScale()}, rotation {chart.GetRotation()}, dpi {chart.GetDpi()}");

var xy = chart.LL2XY(129.05, 35.11);
Console.WriteLine($"(129.05, 35.11) -> {xy} -> {chart.XY2LL(xy.X, xy.Y)}");

chart.Translate(100, 0);
Console.WriteLine($"after Translate(100, 0): centre {chart.GetLonLat()}");

var caller = Environment.CurrentManagedThreadId;
var invoked = new TaskCompletionSource<int>(TaskCreationOptions.RunContinuationsAsynchronously);
chart.BeginInvoke(() => invoked.SetResult(Environment.CurrentManagedThreadId));
Console.WriteLine($"BeginInvoke ran on thread {await invoked.Task}, queued from thread {caller}");

// Frames arrive on the chart's thread; a frame goes back to the pool once its pixels are read.
var rendered = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
using (chart.Frames.Subscribe(frame =>
{
    var text = $"{frame.Width} x {frame.Height}, {frame.BufSize} bytes";
    frame.Restore();
    rendered.TrySetResult(text);
}))
{
    chart.Invalidate();
    Console.WriteLine($"frame: {await rendered.Task.WaitAsync(TimeSpan.FromSeconds(10))}");
}
