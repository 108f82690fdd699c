/*
 * Logs longitude, latitude and the current scale to the console on each right button press.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using Enchart2dSharp.Chart.Events;
using System.Windows;

namespace Enchart2dSharp.Chart.Controller
{
    public class EnChartInfoHandler : EnChartHandler
    {
        CompositeDisposable disposables = new CompositeDisposable();

        protected override void OnAttached()
        {

            MouseRightButtonDowns(v =>
            {
                var p = v.EventArgs.Position;
                // Converts the pointer's view coordinates to geographic ones through the chart.
                var ll = v.Chart.XYToLL(p.X, p.Y);
                Console.WriteLine($"{ll.Lon},{ll.Lat},{v.Chart.GetScale()}");
            });
        }
    }
}
