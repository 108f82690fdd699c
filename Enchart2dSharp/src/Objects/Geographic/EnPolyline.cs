/*
 * Wraps a native polyline whose path is a sequence of longitude/latitude points. Paths go to the
 * native side as an array plus its length. They come back through a count query followed by a fill
 * into a pooled buffer.
 */
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Geographic
{
    /// <summary>
    /// 线对象
    /// </summary>
    public class EnPolyline : EnObject
    {
        public override EnObjectType Type => EnObjectType.Polyline;

        /// <summary>
        /// 创建线对象
        /// </summary>
        /// <param name="layer">地图图层</param>
        /// <param name="path">线段路径</param>
        public EnPolyline(EnMapLayer layer, IEnumerable<EnLonLat> path) : base(layer, () =>
        {
            // The path is enumerated once, inside the initializer, so a lazy sequence is read when
            // that lambda runs.
            var array = path.ToArray();
            return Enchart2dApi.polyline_create_polyline_layer(layer.Handle, array, array.Length);
        })
        {
            
        }

        /// <summary>
        /// 创建线对象
        /// </summary>
        /// <param name="parent">父对象</param>
        /// <param name="path">线段路径</param>
        public EnPolyline(EnObject parent, IEnumerable<EnLonLat> path) : base(parent, () =>
        {
            var array = path.ToArray();
            return Enchart2dApi.polyline_create_polyline_object(parent.Handle, array, array.Length);
        })
        {
            
        }

        internal EnPolyline(IEnParentNode parent, nint handle, ulong id) : base(parent, handle, id)
        {
            
        }

        /// <summary>
        /// 设置线段路径
        /// </summary>
        /// <param name="path">线段路径</param>
        public void SetLine(IEnumerable<EnLonLat> path)
        {
            var array  = path.ToArray();
            // An empty sequence sends a zero-length array and a count of 0.
            Enchart2dApi.polyline_set_line_string(Handle, array, array.Length);
        }
        
        /// <summary>
        /// 获取线段路径
        /// </summary>
        /// <returns>线段路径</returns>
        public IEnumerable<EnLonLat> GetLine()
        {
            // The count is requested first so the buffer can be sized before the native call fills
            // it.
            var count = Enchart2dApi.polyline_get_line_string_count(Handle);
            using var array = new PooledArray<EnLonLat>(count);
            Enchart2dApi.polyline_get_line_string(Handle, array.Array);
            // ToArray(count) copies exactly count points, for example 4 for a four-point line. The
            // copy is taken before the using declaration disposes the pooled buffer at method
            // exit.
            return array.ToArray(count);
        }
    }
}
