/*
 * Wraps a native S-57 layer created from a settings file path and forwards display options to it
 * by Handle.
 */
namespace Enchart2dSharp.Layers
{
    public class S57Layer : Layer
    {
        public bool TileMode { get; private set; }

        public S57Layer(EnChart chart, string settingsPath) : base(chart)
        {
            _chart = chart;
            Handle = Enchart2dApi.create_s57_layer(_chart.Handle, settingsPath);
        }

        public override void Dispose()
        {
            base.Dispose();
            // The base class is disposed first, and the native deletion is then queued on the
            // chart instead of running inline.
            _chart.BeginInvoke(() =>
            {
                Enchart2dApi.delete_s57_layer(_chart.Handle, Handle);
            });
        }

        /// <summary>
        /// Each call creates a fresh wrapper around the pointer the native layer returns.
        /// </summary>
        public S57Database Database() => new(Enchart2dApi.s57_layer_database(Handle));
        public S57ContextParameters ContextParameters() => new(Enchart2dApi.s57_layer_context_parameters(Handle));

        public void Synchronize() => Enchart2dApi.s57_layer_synchronize(Handle);
        public bool GetShowEnc() => Enchart2dApi.s57_layer_show_enc(Handle) != 0;
        /// <summary>
        /// true is sent as 1 and false as 0, and GetShowEnc treats any nonzero result as true.
        /// </summary>
        public void SetShowEnc(bool value) => Enchart2dApi.s57_layer_set_show_enc(Handle, value ? 1 : 0);
        public void SetTileMode(bool value)
        {
            // TileMode only caches the last value set here and stays false until this runs.
            TileMode = value;
            Enchart2dApi.s57_layer_set_tile_mode(Handle, value ? 1 : 0);
        }
        public override void SetColorFilterContrast(float value)
        {
            base.SetColorFilterContrast(value);
            Enchart2dApi.s57_layer_set_color_filter_contrast(Handle, value);
        }
    }
}
