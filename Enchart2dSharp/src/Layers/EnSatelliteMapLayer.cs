/*
 * Creates a native satellite-image layer from a database path, a database type, a list of zoom
 * boundaries and a worker count. Contrast and alpha changes are applied to the base layer first,
 * then forwarded to the native layer.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Enchart2dSharp.Layers
{
    public class EnSatelliteMapLayer : EnLayer
    {
        /// <summary>
        /// 衛星画像レイヤの生成
        /// </summary>
        /// <param name="chart">EnChartインスタンス</param>
        /// <param name="databasePath">データベースパス</param>
        /// <param name="databaseType">データベースタイプ</param>
        /// <param name="zoomRefs">拡大基準境界値リスト</param>
        /// <param name="workerCount">ワーカ数</param>
        public EnSatelliteMapLayer(EnChart chart, string databasePath, string databaseType, List<uint> zoomRefs, int workerCount = 4) :
            base(chart)
        {
            // The list is copied into an array and its Count is sent alongside. An empty list
            // sends an empty array and 0. A null list throws at ToArray before any native call.
            Handle = Enchart2dApi.create_satellite_map_layer(_chart.Handle, databasePath, databaseType, zoomRefs.ToArray(), zoomRefs.Count, workerCount);
        }
        public override void Dispose()
        {
            base.Dispose();
            _chart.BeginInvoke(() =>
            {
                Enchart2dApi.delete_satellite_map_layer(_chart.Handle, Handle);
            });
        }

        public override void SetColorFilterContrast(float value)
        {
            base.SetColorFilterContrast(value);
            Enchart2dApi.satellite_map_layer_set_color_filter_contrast(Handle, value);
        }
        public override void SetAlpha(float value)
        {
            base.SetAlpha(value);
            Enchart2dApi.satellite_map_layer_set_alpha(Handle, value);
        }
    }
}
