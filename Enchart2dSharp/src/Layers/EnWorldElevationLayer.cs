/*
 * Creates a native elevation layer from a database path, a zoom-boundary list and a worker count.
 * It forwards colour-map range, contrast and alpha settings to that layer, updating the base layer
 * first where it overrides.
 */
using Enchart2dSharp.Core.Structs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Enchart2dSharp.Layers
{
    public class EnWorldElevationLayer : EnLayer
    {
        /// <summary>
        /// 統合水深図レイヤの生成
        /// </summary>
        /// <param name="chart">EnChartインスタンス</param>
        /// <param name="databasePath">データベースパス</param>
        /// <param name="zoomRefs">拡大基準境界値リスト</param>
        /// <param name="workerCount">ワーカ数</param>
        public EnWorldElevationLayer(EnChart chart, string databasePath, List<uint> zoomRefs, int workerCount = 4) :
            base(chart)
        {
            // An empty list sends an empty array and a count of 0. A null list throws at ToArray
            // before the native layer is created.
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
        //
        //  ターボカラーマップ作成
        //
        public void SetTurboColorMap(double min, double max)
        {
            // min and max are passed unchanged, and nothing here checks that min is below max.
            Enchart2dApi.world_elevation_layer_set_turbo_color_map(Handle, min, max);
        }

        public override void SetColorFilterContrast(float value)
        {
            base.SetColorFilterContrast(value);
            Enchart2dApi.world_elevation_layer_set_color_filter_contrast(Handle, value);
        }
        public override void SetAlpha(float value)
        {
            // The base alpha is set first, then the same value goes to the native layer.
            base.SetAlpha(value);
            Enchart2dApi.world_elevation_layer_set_alpha(Handle, value);
        }
    }
}
