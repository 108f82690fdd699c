/*
 * Wraps a native world elevation layer built from a database path and a list of zoom references,
 * and forwards color map, contrast and alpha changes to it by Handle.
 */
using Enchart2dSharp.Utils;
using System;
using System.Collections.Generic;

namespace Enchart2dSharp.Layers
{
    public class WorldElevationLayer : Layer
    {
        public WorldElevationLayer(EnChart chart, string databasePath, List<uint> zoomRefs, int workerCount = 4) : base(chart)
        {
            // zoomRefs is copied to an array with its Count passed separately, so a null list
            // throws here.
            Handle = Enchart2dApi.create_world_elevation_layer(_chart.Handle, databasePath, zoomRefs.ToArray(), zoomRefs.Count, workerCount);
        }

        public override void Dispose()
        {
            base.Dispose();
            _chart.BeginInvoke(() =>
            {
                Enchart2dApi.delete_world_elevation_layer(_chart.Handle, Handle);
            });
        }

        /// <summary>
        /// 世界標高レイヤーのカラーマップを変更する
        /// </summary>
        public void SetTurboColorMap(double min, double max)
        {
            // min and max go to the native layer unchanged and are not stored in C#.
            Enchart2dApi.world_elevation_layer_set_turbo_color_map(Handle, min, max);
        }

        public override void SetColorFilterContrast(float value)
        {
            base.SetColorFilterContrast(value);
            Enchart2dApi.world_elevation_layer_set_color_filter_contrast(Handle, value);
        }

        public override void SetAlpha(float value)
        {
            base.SetAlpha(value);
            Enchart2dApi.world_elevation_layer_set_alpha(Handle, value);
        }
    }
}
