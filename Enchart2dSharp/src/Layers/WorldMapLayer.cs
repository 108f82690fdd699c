/*
 * Wraps a native world map layer loaded from a database path. TileMode is cached in C#, but line
 * width and the land, sea and line colors are not stored here, so each getter queries the native
 * layer. Colors cross the boundary as four floats: Util.NormalizeRGBA builds them when setting and
 * Util.DenormalizeRGBA turns them back into a Color when reading. A Set followed by the matching
 * Get therefore passes through both conversions.
 */
using Enchart2dSharp.Utils;
using System.Windows.Media;

namespace Enchart2dSharp.Layers
{
    public class WorldMapLayer : Layer
    {
        public bool TileMode {get; private set;}
        public WorldMapLayer(EnChart chart, string databasePath) : base(chart)
        {
            Handle = Enchart2dApi.create_world_map_layer(_chart.Handle, databasePath);
        }

        public override void Dispose()
        {
            // base.Dispose runs before the native deletion is queued on the chart.
            base.Dispose();
            _chart.BeginInvoke(() =>
            {
                Enchart2dApi.delete_world_map_layer(_chart.Handle, Handle);
            });
        }

        /// <summary>
        /// 線幅を取得する
        /// </summary>
        public float GetLineWidth()
        {
            // Starts at 0 and is filled by reference, so if the native call leaves it untouched, 0
            // is returned.
            float width = 0.0f;
            Enchart2dApi.world_map_layer_get_line_width(Handle, ref width);
            return width;
        }

        /// <summary>
        /// 線幅を変更する
        /// </summary>
        public void SetLineWidth(float value) => Enchart2dApi.world_map_layer_set_line_width(Handle, value);

        /// <summary>
        /// 陸地の色を変更する
        /// </summary>
        public void SetLandColor(Color color)
        { 
            var c = Util.NormalizeRGBA(color);
            Enchart2dApi.world_map_layer_set_land_color(Handle, c.R, c.G, c.B, c.A);
        }

        /// <summary>
        /// 陸地の色を取得する
        /// </summary>
        public Color GetLandColor()
        {
            // All four channels start at 0, so a native call that writes nothing produces a Color
            // built from zeros.
            float r = 0.0f;
            float g = 0.0f;
            float b = 0.0f;
            float a = 0.0f;
            Enchart2dApi.world_map_layer_get_land_color(Handle, ref r, ref g, ref b, ref a);
            return Util.DenormalizeRGBA(r, g, b, a);
        }

        /// <summary>
        /// 海の色を変更する
        /// </summary>
        public void SetSeaColor(Color color)
        {
            var c = Util.NormalizeRGBA(color);
            Enchart2dApi.world_map_layer_set_sea_color(Handle, c.R, c.G, c.B, c.A);
        }

        /// <summary>
        /// 海の色を取得する
        /// </summary>
        public Color GetSeaColor()
        {
            float r = 0.0f;
            float g = 0.0f;
            float b = 0.0f;
            float a = 0.0f;
            Enchart2dApi.world_map_layer_get_sea_color(Handle, ref r, ref g, ref b, ref a);
            return Util.DenormalizeRGBA(r, g, b, a);
        }

        /// <summary>
        /// 線の色を変更する
        /// </summary>
        public void SetLineColor(Color color)
        {
            var c = Util.NormalizeRGBA(color);
            Enchart2dApi.world_map_layer_set_line_color(Handle, c.R, c.G, c.B, c.A);
        }

        /// <summary>
        /// 線の色を取得する
        /// </summary>
        public Color GetLineColor()
        {
            float r = 0.0f;
            float g = 0.0f;
            float b = 0.0f;
            float a = 0.0f;
            Enchart2dApi.world_map_layer_get_line_color(Handle, ref r, ref g, ref b, ref a);
            return Util.DenormalizeRGBA(r, g, b, a);
        }
        public void SetTileMode(bool value) 
        {
            TileMode = value;
            // The cached TileMode is updated before the native call, with true sent as 1 and false
            // as 0.
            Enchart2dApi.world_map_layer_set_tile_mode(Handle, value ? 1 : 0);
        }
        /// <summary>
        /// Forwards a reset to the native tile engine; no C# state is cleared.
        /// </summary>
        public void TileEngineReset() => Enchart2dApi.world_map_layer_tile_engine_reset(Handle);

        public override void SetColorFilterContrast(float value)
        {
            // base.SetColorFilterContrast runs first, then the value goes to the native layer.
            base.SetColorFilterContrast(value);
            Enchart2dApi.world_map_layer_set_color_filter_contrast(Handle, value);
        }
    }
}
