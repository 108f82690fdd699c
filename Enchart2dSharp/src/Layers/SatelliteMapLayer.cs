/*
 * Wraps a native satellite map layer built from a database path, a database type string and a list
 * of zoom references. Contrast and alpha are forwarded to it after the base class handles them.
 */
using Enchart2dSharp.Utils;
using System;
using System.Collections.Generic;

namespace Enchart2dSharp.Layers
{
    public class SatelliteMapLayer : Layer
    {
        public SatelliteMapLayer(EnChart chart, string databasePath, string databaseType, List<uint> zoomRefs, int workerCount = 4) : base(chart)
        {
            // The list is copied to an array with its Count sent alongside, and workerCount
            // defaults to 4.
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
