/*
 * Wraps a native georeference graticule owned by the chart, identified by the Handle that
 * Initialize stores. Each Set method first records its argument in the matching read-only property
 * and then forwards it to the native object. The properties therefore report the last value sent
 * from C#, not a value read back, and they hold their type defaults until a setter runs. Colors
 * are converted with Util.NormalizeRGBA into four floats, and Dispose queues the native deletion
 * on the chart.
 */
using Enchart2dSharp.Utils;
using System.Windows;
using System.Windows.Media;

namespace Enchart2dSharp.Layers.Graticules
{
    public class GeoRefGraticule : Layer
    {
        public float LabelSize { get; private set; }
        public Point LabelOffset { get; private set; }
        public Defines.TextAlign TextAlign { get; private set; }
        public Defines.TextVerticalAlign VerticalAlign { get; private set; }
        public Color LabelColor { get; private set; }

        public float ParallelTickSize { get; private set; }
        public Color ParallelTickColor { get; private set; }

        public float MeridianTickSize { get; private set; }
        public Color MeridianTickColor { get; private set; }

        public GeoRefGraticule(EnChart chart) : base(chart)
        {
            // Uses an interval of 1 and a division of 6, passed unchanged to the native create
            // call.
            Initialize(chart, 1, 6);
        }

        public GeoRefGraticule(EnChart chart, double interval, int division) : base(chart)
        {
            Initialize(chart, interval, division);
        }

        public void Initialize(EnChart chart, double interval, int division)
        {
            // Every setter sends its value to this handle, so the handle has to be set before any
            // of them runs; both constructors call this first.
            Handle = Enchart2dApi.create_georef_graticule(chart.Handle, interval, division);
        }

        public void SetLabelSize(float labelSize)
        {
            LabelSize = labelSize;
            Enchart2dApi.set_georef_label_size(Handle, labelSize);
        }

        public void SetLabelOffset(Point labelOffset)
        {
            LabelOffset = labelOffset;
            // Point holds doubles, so each coordinate is narrowed to float here.
            Enchart2dApi.set_georef_label_offset(Handle, (float)LabelOffset.X, (float)LabelOffset.Y);
        }

        public void SetTextAlign(Defines.TextAlign textAlign)
        {
            TextAlign = textAlign;
            // The enum's numeric value is sent as a byte.
            Enchart2dApi.set_georef_text_align(Handle, (byte)textAlign);
        }

        public void SetVerticalAlign(Defines.TextVerticalAlign verticalAlign)
        {
            VerticalAlign = verticalAlign;
            Enchart2dApi.set_georef_vertical_align(Handle, (byte)VerticalAlign);
        }

        public void SetLabelColor(Color labelColor)
        {
            LabelColor = labelColor;
            // LabelColor keeps the original Color; only the native side receives the converted
            // float channels.
            Util.Color4F newColor = Util.NormalizeRGBA(labelColor);
            Enchart2dApi.set_georef_label_color(Handle, newColor.R, newColor.G, newColor.B, newColor.A);
        }

        public void SetParallelTickSize(float parallelTickSize) 
        {
            ParallelTickSize = parallelTickSize;
            Enchart2dApi.set_georef_parallel_tick_size(Handle, ParallelTickSize);
        }

        public void SetParallelTickColor(Color parallelTickColor)
        {
            ParallelTickColor = parallelTickColor;
            Util.Color4F newColor = Util.NormalizeRGBA(parallelTickColor);
            Enchart2dApi.set_georef_parallel_tick_color(Handle, newColor.R, newColor.G, newColor.B, newColor.A);
        }

        public void SetMeridianTickSize(float meridianTickSize)
        {
            MeridianTickSize = meridianTickSize;
            Enchart2dApi.set_georef_meridian_tick_size(Handle, MeridianTickSize);
        }

        public void SetMeridianTickColor(Color meridianTickColor)
        {
            MeridianTickColor = meridianTickColor;
            Util.Color4F newColor = Util.NormalizeRGBA(meridianTickColor);
            Enchart2dApi.set_georef_meridian_tick_color(Handle, newColor.R, newColor.G, newColor.B, newColor.A);
        }

        public override void Dispose()
        {
            // Deletion is queued through the chart's BeginInvoke rather than run here, and the
            // lambda reads Handle only when it executes.
            _chart.BeginInvoke(() =>
            {
                Enchart2dApi.delete_georef_graticule(_chart.Handle, Handle);
            });
        }
    }
}
