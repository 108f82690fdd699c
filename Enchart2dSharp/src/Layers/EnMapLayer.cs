/*
 * Keeps the objects of a native map layer in two registries: an id-keyed concurrent dictionary
 * that FindObject reads, filled through AddScene, and a list of owned objects that RemoveObject
 * and Dispose work on. Hit testing asks native code for the ids inside a small box around a point
 * and maps them back through the id dictionary, dropping ids it does not hold. Serialization
 * writes chosen objects to a file by id, and deserialization builds new objects on this layer from
 * the native records.
 */
using Enchart2dSharp.Extension;
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Base;
using System.Collections.Concurrent;
using System.IO;

namespace Enchart2dSharp.Layers
{
    public class EnMapLayer : EnLayer, IEnParentNode
    {
        /// <summary>
        /// Returns a copy, so callers can iterate it while objects are added or removed.
        /// </summary>
        public IList<EnObject> ObjectList => _objects.ToList();
        public EnMapLayer Layer => this;
        public EnChart EnChart => _chart;

        /// <summary>
        /// Used for lookup by Id only; entries come from AddScene and leave through RemoveScene,
        /// separately from _objects.
        /// </summary>
        private readonly ConcurrentDictionary<ulong, EnObject> _scene = new();

        private List<EnObject> _objects = new List<EnObject>();

        public EnMapLayer(EnChart chart) : base(chart)
        {
            Handle = Enchart2dApi.map_layer_create_map_layer(_chart.Handle);
        }

        public bool AddScene(EnObject obj)
        {
            return _scene.TryAdd(obj.Id, obj);
        }

        public bool RemoveScene(ulong id)
        {
            return _scene.TryRemove(id, out _);
        }

        public void AddObject(EnObject obj)
        {
            // Contains uses Equals, so adding the same object twice keeps a single entry.
            if (_objects.Contains(obj))
            {
                return;
            }
            _objects.Add(obj);
        }

        public void RemoveObject(EnObject obj)
        {
            if (_objects.Contains(obj))
            {
                Enchart2dApi.object_remove_object(Handle, obj.Handle);
                _objects.Remove(obj);
                obj.Reset();
            }
        }
        public void RemoveObjects(IEnumerable<EnObject> objs)
        {
            foreach (var obj in objs)
            {
                RemoveObject(obj);
            }
        }

        /// <summary>
        /// Objects created on this layer register themselves here; removing one goes through
        /// RemoveObject, which removes it natively and resets its handle.
        /// </summary>
        void IEnParentNode.Add(EnNativeResource obj) => AddObject((EnObject)obj);

        void IEnParentNode.Remove(EnNativeResource obj) => RemoveObject((EnObject)obj);

        /// <summary>
        /// ToList forces every cast before RemoveObjects starts, so an element that is not an
        /// EnObject throws before any object is removed.
        /// </summary>
        void IEnParentNode.RemoveAll(IEnumerable<EnNativeResource> objs) => RemoveObjects(objs.Cast<EnObject>().ToList());

        /// <summary>
        /// 根据对象Id查找对象
        /// </summary>
        public EnObject? FindObject(ulong id)
        {
            if (_scene.TryGetValue(id, out var obj))
            {
                return obj;
            }

            return null;
        }

        /// <summary>
        /// 查找XY坐标位置的对象
        /// </summary>
        /// <param name="tolerance">匹配宽度</param>
        public IList<EnObject> FindObject(double x, double y, uint tolerance = 1)
        {
            // A zero tolerance gives an empty result without querying native code.
            if (tolerance == 0)
            {
                return Array.Empty<EnObject>();
            }

            var objs = new List<EnObject>();
            var ids = FindObjectFromXY(x, y, tolerance);
            foreach (var id in ids)
            {
                var obj = FindObject(id);
                if (obj != null)
                {
                    objs.Add(obj);
                }
            }
            return objs;
        }

        public IList<ulong> FindObjectFromXY(double x, double y, uint tolerance = 1)
        {
            if (tolerance == 0)
            {
                return Array.Empty<ulong>();
            }
            // The search box is tolerance wide and centred on the point; dividing by 2d keeps the
            // half width fractional, so tolerance 1 at (10, 20) gives x 9.5..10.5 and y
            // 19.5..20.5.
            var minx = x - tolerance / 2d;
            var maxx = x + tolerance / 2d;
            var miny = y - tolerance / 2d;
            var maxy = y + tolerance / 2d;

            int nlen = 0;
            // The buffer is sized to the layer's hit-testable object count, the most ids the
            // search can report; nlen is how many were actually written.
            using (var array = new PooledArray<UInt64>(Enchart2dApi.map_layer_get_hit_testable_object_count(Handle)))
            {
                nlen = Enchart2dApi.map_layer_find_objects(Handle, minx, maxx, miny, maxy, array.Array);
                if (nlen == 0)
                {
                    return Array.Empty<ulong>();
                }
                var ids = new List<ulong>();
                for (int i = 0; i < nlen; ++i)
                {
                    ids.Add(array.Array[i]);
                }

                return ids;
            }
        }

        public bool SerializeJson(string path, List<EnObject> objs)
        {
            // Any failure, including a blank path or a native error, is reported as false rather
            // than thrown.
            try
            {
                if (string.IsNullOrWhiteSpace(path))
                    throw new ArgumentException("Invalid path", nameof(path));

                string fullPath = GetFullPath(path);

                string? dir = System.IO.Path.GetDirectoryName(fullPath);
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                using (var array = new PooledArray<UInt64>(objs.Count))
                {
                    int index = 0;
                    foreach (var obj in objs)
                    {
                        array.Array[index] = obj.Id;
                        index++;
                    }

                    // The native call gets objs.Count as the id count and returns 0 on success.
                    return Enchart2dApi.map_layer_serialize(Handle, fullPath.ToNativeUtf8(), array.Array, objs.Count) == 0;
                }
            }
            catch
            {
                return false;
            }
        }

        public List<EnObject> DeserializeJson(string path)
        {
            var ret = new List<EnObject>();
            // On any failure the list built so far is returned, so a caller can get an empty or
            // partial list without an exception.
            try
            {
                if (string.IsNullOrWhiteSpace(path))
                    throw new ArgumentException("Invalid path", nameof(path));

                string fullPath = GetFullPath(path);

                if (!System.IO.File.Exists(fullPath))
                    throw new FileNotFoundException("Json file not found: " + fullPath);

                // The size travels in and out through a one-element array.
                int[] size = [0];
                var pathBytes = fullPath.ToNativeUtf8();
                // The first call passes no buffer and only fills size[0] with the record count;
                // the second call fills a buffer of that size.
                Enchart2dApi.map_layer_deserialize(Handle, pathBytes, null!, size);
                using (var array = new PooledArray<enchart2d_object_info_t>(size[0]))
                {
                    Enchart2dApi.map_layer_deserialize(Handle, pathBytes, array.Array, size);
                    for (int i = 0; i < size[0]; ++i)
                    {
                        // Each record becomes a managed object whose parent is this layer.
                        ret.Add(EnObjectFactory.CreateFromNative(this, array.Array[i]));
                    }
                }
                return ret;
            }
            catch
            {
                return ret;
            }
        }

        private static string GetFullPath(string path)
        {
            // Relative paths resolve against the application's base directory rather than the
            // current directory, so "maps/a.json" lands under AppContext.BaseDirectory.
            if (System.IO.Path.IsPathRooted(path))
            {
                return System.IO.Path.GetFullPath(path);
            }
            return System.IO.Path.GetFullPath(System.IO.Path.Combine(AppContext.BaseDirectory, path));
        }

        public override void Dispose()
        {
            base.Dispose();
            // Iterates a snapshot because disposing an object may remove it from _objects through
            // RemoveObject, which would break a live enumeration.
            _objects.ToList().ForEach(x => x.Dispose());
            _objects.Clear();
            Enchart2dApi.map_layer_remove_map_layer(_chart.Handle, Handle);
            Handle = IntPtr.Zero;
        }
    }
}
