/*
 * Wraps a native world-map layer created from a database path, and reads or writes its line width,
 * land, sea and line colours and tile mode through Enchart2dApi. The colour getters pass four
 * floats by ref, each starting at 0f, and build an EnColor from whatever the native call leaves in
 * them. The setters split an EnColor into its R, G, B and A fields. TileMode is kept only on this
 * side, and the tile cache is reset separately through TileEngineReset.
 */
using Enchart2dSharp.Core.Structs;

namespace Enchart2dSharp.Layers
{
    public class EnWorldMapLayer : EnLayer
    {
        public bool TileMode { get; private set; }
        public EnWorldMapLayer(EnChart chart, string databasePath) :
            base(chart)
        {
            // _chart is not assigned in this constructor, so this line relies on base(chart)
            // having stored it.
            Handle = Enchart2dApi.create_world_map_layer(_chart.Handle, databasePath);
        }
        public override void Dispose()
        {
            base.Dispose();
            _chart.BeginInvoke(() =>
            {
                Enchart2dApi.delete_world_map_layer(_chart.Handle, Handle);
            });
        }

        /// <summary>
        /// 線幅の取得
        /// </summary>
        /// <returns></returns>
        public float GetLineWidth()
        {
            float width = 0f;
            // The native return value is ignored. width starts at 0f and holds whatever the native
            // call writes into it.
            Enchart2dApi.world_map_layer_get_line_width(Handle, ref width);
            return width;
        }

        /// <summary>
        /// 線幅の設定
        /// </summary>
        /// <param name="value">線幅</param>
        public void SetLineWidth(float value)
        {
            Enchart2dApi.world_map_layer_set_line_width(Handle, value);
        }

        /// <summary>
        /// 陸地色の設定
        /// </summary>
        /// <param name="color">EnColor</param>
        public void SetLandColor(EnColor color)
        {
            Enchart2dApi.world_map_layer_set_land_color(Handle, color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// 陸地色の取得
        /// </summary>
        public EnColor GetLandColor()
        {
            float r = 0f;
            float g = 0f;
            float b = 0f;
            float a = 0f;
            // As with the line width, the native result is ignored and the four components start
            // at 0f before the call.
            Enchart2dApi.world_map_layer_get_land_color(Handle, ref r, ref g, ref b, ref a);
            return new EnColor(r, g, b, a);
        }

        /// <summary>
        /// 海色の設定
        /// </summary>
        /// <param name="color">EnColor</param>
        public void SetSeaColor(EnColor color)
        {
            Enchart2dApi.world_map_layer_set_sea_color(Handle, color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// 海色の取得
        /// </summary>
        public EnColor GetSeaColor()
        {
            float r = 0f;
            float g = 0f;
            float b = 0f;
            float a = 0f;
            Enchart2dApi.world_map_layer_get_sea_color(Handle, ref r, ref g, ref b, ref a);
            return new EnColor(r, g, b, a);
        }

        /// <summary>
        /// 線色の設定
        /// </summary>
        /// <param name="color">EnColor</param>
        public void SetLineColor(EnColor color)
        {
            Enchart2dApi.world_map_layer_set_line_color(Handle, color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// 線色の取得
        /// </summary>
        public EnColor GetLineColor()
        {
            float r = 0f;
            float g = 0f;
            float b = 0f;
            float a = 0f;
            Enchart2dApi.world_map_layer_get_line_color(Handle, ref r, ref g, ref b, ref a);
            return new EnColor(r, g, b, a);

        }
        /// <summary>
        /// タイルモード設定
        /// </summary>
        /// <param name="value">タイルモード</param>
        public void SetTileMode(bool value)
        {
            // TileMode is set before the native call and only echoes the last value passed in.
            TileMode = value;
            Enchart2dApi.world_map_layer_set_tile_mode(Handle, value ? 1 : 0);
        }
        /// <summary>
        /// タイルキャッシュのリセット
        /// </summary>
        public void TileEngineReset()
        {
            // Only the native tile cache is reset. TileMode is not changed.
            Enchart2dApi.world_map_layer_tile_engine_reset(Handle);
        }
        public override void SetColorFilterContrast(float value)
        {
            // The base layer is updated first, then the native world-map layer receives the same
            // contrast.
            base.SetColorFilterContrast(value);
            Enchart2dApi.world_map_layer_set_color_filter_contrast(Handle, value);
        }
    }
}
