/*
 * Mouse-wheel zoom handler that scales the chart by a fixed ratio per wheel event and redraws when
 * the chart accepts the new scale.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using Enchart2dSharp.Chart.Events;
using System.Windows;

namespace Enchart2dSharp.Chart.Controller
{
    public class EnChartZoomHandler:EnChartHandler
    {
        public double Scale { get; set; }
        public double Ratio { get; set; }
        public EnChartZoomHandler(double scale, double ratio)
        {
            Scale = scale;
            Ratio = ratio;
        }
        protected override void OnAttached()
        {
            MouseWheels(v=>
            {
                var scale = v.Chart.GetScale();
                // A negative delta grows the scale and any other delta shrinks it; with scale
                // 10000 and Ratio 0.1 that gives 11000 or 9000.
                if(v.EventArgs.Delta<0)
                {
                    scale += scale * Ratio;
                }
                else
                {
                    scale -= scale * Ratio;
                }
                // A rejected value leaves Scale as it was and skips the redraw.
                if (v.Chart.SetScale(scale))
                {
                    Scale = scale;
                    v.Chart.Invalidate(true);
                }
            });
        }
    }
}
