/*
 * Wraps a native symbol marker shown by a symbol key, either on a map layer at a longitude and
 * latitude or under a Pivot or PivotAnnotation at a bearing and distance. Each accessor branches
 * on IsChild between the relative_ and plain native functions, and strings are read back with a
 * length query followed by a buffered read.
 */
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;
using Enchart2dSharp.Utils;
using System.Text;
using GeometryImpl = Enchart2dSharp.Objects.Core.Geometry;

namespace Enchart2dSharp.Objects.Geometries
{
    public class SymbolMarker : GeometryImpl
    {
        #region Constructor
        public SymbolMarker(
            MapLayer layer,
            double clon,
            double clat,
            string key)
            : base(layer, () =>
            {
                return Enchart2dApi.symbol_marker_create_symbol_marker(
                    layer.Handle,
                    clon,
                    clat,
                    key);
            })
        {
            // Type is assigned after the base constructor, so the lazy Paint gets the
            // stroke-and-fill paint that CreatePaint gives SymbolMarker.
            this.Type = ObjectType.SymbolMarker;
        }

        /// <summary>
        /// The two relative constructors differ only in parent type and call the same relative
        /// native create function.
        /// </summary>
        public SymbolMarker(
            Pivot parent,
            double bearing,
            double distance,
            string key)
            : base(parent, () =>
            {
                return Enchart2dApi.relative_symbol_marker_create_relative_symbol_marker(
                    parent.Handle,
                    bearing,
                    distance,
                    key);
            })
        {
            this.Type = ObjectType.SymbolMarker;
        }

        public SymbolMarker(
            PivotAnnotation parent,
            double bearing,
            double distance,
            string key)
            : base(parent, () =>
            {
                return Enchart2dApi.relative_symbol_marker_create_relative_symbol_marker(
                    parent.Handle,
                    bearing,
                    distance,
                    key);
            })
        {
            this.Type = ObjectType.SymbolMarker;
        }

        /// <summary>
        /// Handle-based constructor used by CreateFromNative; the base constructor has already
        /// created Paint.
        /// </summary>
        internal SymbolMarker(IParentNode parent, nint handle, ulong id) : base(parent, handle, id)
        {
            this.Type = ObjectType.SymbolMarker;
        }
        #endregion

        #region Public methods
        public void SetSymbol(string key)
        {
            if (this.IsChild)
            {
                Enchart2dApi.relative_symbol_marker_set_symbol(Handle, key);
            }
            else Enchart2dApi.symbol_marker_set_symbol(Handle, key);
        }

        public string GetSymbol(Encoding? encoding = null)
        {
            // Both native reads go through the same IsChild branch: the first, with a null buffer,
            // sets symbolLen to the byte count, and the second fills a pooled buffer of that size.
            int symbolLen = 0;
            if (this.IsChild)
            {
                Enchart2dApi.relative_symbol_marker_get_symbol(Handle, null, ref symbolLen);
            }
            else Enchart2dApi.symbol_marker_get_symbol(Handle, null, ref symbolLen);

            using PooledArray<byte> bytes = new PooledArray<byte>(symbolLen);
            if (this.IsChild)
            {
                Enchart2dApi.relative_symbol_marker_get_symbol(Handle, bytes.Array, ref symbolLen);
            }
            else Enchart2dApi.symbol_marker_get_symbol(Handle, bytes.Array, ref symbolLen);

            // Decodes exactly symbolLen bytes, with Encoding.Default unless a caller passes one,
            // then trims trailing NUL characters; with symbolLen 0 the result is an empty string.
            return encoding == null ? Encoding.Default.GetString(bytes.Array, 0, symbolLen).TrimEnd('\0') : encoding.GetString(bytes.Array, 0, symbolLen).TrimEnd('\0');
        }

        /// <summary>
        /// x/y are an offset for a child and a map coordinate otherwise.
        /// </summary>
        public void SetCenter(double x, double y)
        {
            if (this.IsChild)
            {
                // For a child marker this sets an offset, not the bearing and distance given at
                // creation.
                Enchart2dApi.relative_symbol_marker_set_offset(Handle, x, y);
            }
            else Enchart2dApi.symbol_marker_set_coordinate(Handle, x, y);
        }

        public System.Windows.Point GetCenter()
        {
            double x = 0, y = 0;
            if (this.IsChild)
            {
                Enchart2dApi.relative_symbol_marker_get_offset
                    (Handle, ref x, ref y);
            }
            else Enchart2dApi.symbol_marker_get_coordinate
                    (Handle, ref x, ref y);
            return new System.Windows.Point(x, y);
        }

        /// <summary>
        /// Scale is set per axis; the native function receives scaleX and scaleY unchanged.
        /// </summary>
        public void SetScale(double scaleX, double scaleY)
        {
            if (this.IsChild)
            {
                Enchart2dApi.relative_symbol_marker_set_scale(Handle, scaleX, scaleY);
            }
            else Enchart2dApi.symbol_marker_set_scale(Handle, scaleX, scaleY);
        }

        public System.Windows.Point GetScale()
        {
            double x = 0, y = 0;
            if (this.IsChild)
            {
                Enchart2dApi.relative_symbol_marker_get_scale(Handle, ref x, ref y);
            }
            else Enchart2dApi.symbol_marker_get_scale(Handle, ref x, ref y);
            // The scale comes back in a Point with X as the horizontal factor and Y as the
            // vertical one.
            return new System.Windows.Point(x, y);
        }
        #endregion
    }
}
