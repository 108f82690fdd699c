/*
 * Wraps a native S-101 layer created from a settings file path, and forwards context parameters,
 * synchronization, ENC display and tile mode to it through Handle; TileMode is cached on the
 * managed side while the ENC flag is read back from native code on each call.
 */
using Enchart2dSharp.Defines;
using System.Text;

namespace Enchart2dSharp.Layers
{
    public class S101Layer : Layer
    {
        public bool TileMode { get; private set; }
        public S101Layer(EnChart chart, string settingsPath) : base(chart)
        {
            Handle = Enchart2dApi.create_s101_layer(_chart.Handle, settingsPath);
        }
        public override void Dispose()
        {
            // Base disposal runs first; the native layer itself is deleted only when the queued
            // chart-thread call runs, after this method has returned.
            base.Dispose();

            //Chart为窗体属性，子线程调用报错，异步操作
            _chart.BeginInvoke(() =>
            {
                // Runs later on the chart's thread. It captures the handle and calls
                // delete_s101_layer for this layer.
                Enchart2dApi.delete_s101_layer(_chart.Handle, Handle);
            });
        }

        public S101ContextParameters ContextParameters()
        {
            // Each call wraps the current native parameters in a new object.
            return new S101ContextParameters(Enchart2dApi.s101_layer_context_parameters(Handle));
        }

        public void Synchronize()
        {
            Enchart2dApi.s101_layer_synchronize(Handle);
        }

        public bool GetShowEnc()
        {
            return Enchart2dApi.s101_layer_show_enc(Handle) != 0;
        }

        public void SetShowEnc(bool value)
        {
            Enchart2dApi.s101_layer_set_show_enc(Handle, value ? 1 : 0);
        }

        public void SetTileMode(bool value)
        {
            TileMode = value;
            Enchart2dApi.s101_layer_set_tile_mode(Handle, value ? 1 : 0);
        }
    }
}
