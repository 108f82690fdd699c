/*
 * On a right mouse button press, converts the click position to longitude and latitude through the
 * chart and writes them, with the current scale, to the console.
 */
using System.Reactive.Disposables;
using System.Windows;

namespace Enchart2dSharp.Chart;

public class ChartInfoHandler : ChartHandler
{
    protected override void OnAttached()
    {
        MouseRightButtonDowns(v =>
        {
            var pos = v.EventArgs.Position;

            var lonLat = v.Chart.XY2LL(pos.X, pos.Y);

            Console.WriteLine($"{lonLat.X},{lonLat.Y},{v.Chart.GetScale()}");
        });
    }

    private CompositeDisposable disposables = new();
}
