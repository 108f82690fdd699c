/*
 * Zooms the chart on the mouse wheel by a fixed ratio of the current native scale, then redraws.
 */
using Enchart2dSharp.Interfaces;

namespace Enchart2dSharp.Chart;

public class ChartZoomHandler : ChartHandler
{
    public ChartZoomHandler(double scale, double ratio)
    {
        Scale = scale;
        Ratio = ratio;
    }

    public double Scale { get; set; }

    public double Ratio { get; set; }

    protected override void OnAttached()
    {
        MouseWheels(v =>
        {
            var scale = v.Chart.GetScale();
            var delta = v.EventArgs.Delta;
            // Scrolling down (negative delta) raises the scale value and scrolling up lowers it.
            // With scale 10000 and Ratio 0.1, these give 11000 and 9000.
            if (delta < 0)
                scale += scale * Ratio;
            else
                scale -= scale * Ratio;

            // Scale is updated and a redraw pushed to the front only when the native side accepts
            // the new scale.
            if (v.Chart.SetScale(scale))
            {
                Scale = scale;
                v.Chart.Invalidate(true);
            }
        });
    }
}
