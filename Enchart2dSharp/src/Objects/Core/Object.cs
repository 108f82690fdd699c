/*
 * Base wrapper for a native chart object: it holds the native handle and id, registers itself with
 * its parent node and that parent's layer scene when built, and unregisters on Dispose. Objects
 * are built either from a native create callback, as the public subclass constructors do, or from
 * an existing handle, as CreateFromNative does after mapping a native type name to a wrapper
 * class. The paint wrapper depends on Type, so it is made lazily for callback-built objects, once
 * the subclass constructor has set Type, and eagerly for handle-built ones.
 */
using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Geometries;
using Enchart2dSharp.Objects.Paints;
using Enchart2dSharp.Utils;
using System.Text;

namespace Enchart2dSharp.Objects.Core
{
    public abstract class Object : IDisposable
    {
        #region Private members
        /// <summary>
        /// Backing field for Paint; null until first use or until the handle constructor fills it,
        /// and set back to null by Dispose.
        /// </summary>
        private Paint? _paint;
        protected IParentNode Parent { get; private set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Created on first read with isInit false, by which time the subclass constructor has set
        /// Type.
        /// </summary>
        public IPaint Paint => _paint ??= CreatePaint(false);
        public MapLayer? Layer => Parent.Layer;
        public ulong Id { get; private set; }
        public nint Handle { get; private set; }
        public ObjectType Type { get; protected set; }
        /// <summary>
        /// True only when Handle is zero, which Reset produces.
        /// </summary>
        public bool Disposed => Handle == nint.Zero;
        #endregion

        #region Private methods
        private static ObjectType GetType(nint handle)
        {
            string geoType = string.Empty;
            int len = 0;
            // The first call with a null buffer only reports the name length; the second fills a
            // pooled buffer of that size.
            Enchart2dApi.object_get_type(handle, null, ref len);
            using PooledArray<byte> bytes = new PooledArray<byte>(len);
            Enchart2dApi.object_get_type(handle, bytes.Array, ref len);
            geoType = Encoding.Default.GetString(bytes.Array, 0, len).TrimEnd('\0');

            foreach (ObjectType type in Enum.GetValues(typeof(ObjectType)))
            {
                // Strips variant prefixes so that relative and geodesic kinds map to the base
                // type: a name of "RelativeSquarePoint" becomes "SquarePoint" and matches
                // ObjectType.SquarePoint, ignoring case.
                geoType = geoType.Replace("Relative", "").Replace("Geodesic", "");
                if (geoType.Equals(type.ToString(), StringComparison.OrdinalIgnoreCase)) return type;
            }
            // Reached when no ObjectType name matches; CreateFromNative has no case for this
            // value.
            return ObjectType.Object;
        }
        #endregion

        #region Internal methods
        internal static Object CreateFromNative(IParentNode parent, enchart2d_object_info_t info)
        {
            // Any type without a case below, including the Object fallback from GetType, throws
            // NotSupportedException.
            ObjectType type = GetType(info.Handle);
            return type switch
            {
                ObjectType.Arc => new Arc(parent, info.Handle, info.Id),
                ObjectType.Arrow => new Arrow(parent, info.Handle, info.Id),
                ObjectType.BlockArc => new BlockArc(parent, info.Handle, info.Id),
                ObjectType.Circle => new Circle(parent, info.Handle, info.Id),
                ObjectType.Donut => new Donut(parent, info.Handle, info.Id),
                ObjectType.Ellipse => new Ellipse(parent, info.Handle, info.Id),
                ObjectType.Extent => new Extent(parent, info.Handle, info.Id),
                ObjectType.Line => new Line(parent, info.Handle, info.Id),
                ObjectType.Pie => new Pie(parent, info.Handle, info.Id),
                ObjectType.Pivot => new Pivot(parent, info.Handle, info.Id),
                ObjectType.Point => new Point(parent, info.Handle, info.Id),
                ObjectType.Polygon => new Polygon(parent, info.Handle, info.Id),
                ObjectType.Polyline => new Polyline(parent, info.Handle, info.Id),
                ObjectType.Rectangle => new Rectangle(parent, info.Handle, info.Id),
                ObjectType.Spline => new Spline(parent, info.Handle, info.Id),
                ObjectType.SquarePoint => new SquarePoint(parent, info.Handle, info.Id),
                ObjectType.SymbolMarker => new SymbolMarker(parent, info.Handle, info.Id),
                ObjectType.TextMarker => new TextMarker(parent, info.Handle, info.Id),
                ObjectType.PivotAnnotation => new PivotAnnotation(parent, info.Handle, info.Id),
                ObjectType.SymbolAnnotation => new SymbolAnnotation(parent, info.Handle, info.Id),
                ObjectType.TextAnnotation => new TextAnnotation(parent, info.Handle, info.Id),
                _ => throw new NotSupportedException(),
            };
        }
        #endregion

        #region Constructor
        protected Object(IParentNode parent, Func<enchart2d_object_info_t> initialize)
        {
            try
            {
                // Exceptions from the create callback and from Initialize both surface as
                // InvalidOperationException; one from Initialize is wrapped twice, with the first
                // cause in the inner exception's InnerException.
                var info = initialize.Invoke();
                Initialize(parent, info.Handle, info.Id);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Native object initialization failed.", ex);
            }
        }

        protected Object(IParentNode parent, nint handle, ulong id)
        {
            Initialize(parent, handle, id);
            // Subclasses assign Type only after the base constructor, so it is read from the
            // native object here for CreatePaint.
            Type = GetType(handle);
            // The paint is built eagerly here with isInit true, unlike the lazy Paint path.
            _paint = CreatePaint(true);
        }

        private void Initialize(IParentNode parent, nint handle, ulong id)
        {
            try
            {
                // A null parent is reported as ArgumentNullException inside the
                // InvalidOperationException thrown below.
                if (parent == null)
                    throw new ArgumentNullException();

                Handle = handle;
                Id = id;
                Parent = parent;
                // Handle, Id and Parent are assigned before registration, so the parent and the
                // layer scene receive the object with its identity set.
                Parent.AddObject(this);
                Parent.Layer.AddScene(this);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Native object initialization failed.", ex);
            }
        }
        #endregion

        #region Protected methods
        protected List<enchart2d_object_info_t> GetChildren()
        {
            int len = 0;
            Enchart2dApi.object_get_children(Handle, null, ref len);
            using var children = new PooledArray<enchart2d_object_info_t>(len);
            Enchart2dApi.object_get_children(Handle, children.Array, ref len);
            // Take(len) keeps only the entries the second call reports, and ToList copies them out
            // before the using block returns the pooled buffer.
            return children.Array.Take(len).ToList();
        }

        private Paint CreatePaint(bool isInit = false)
        {
            // Pivot kinds get a plain Paint with no handle, Arc, Polyline, Spline and
            // TextAnnotation get stroke-only paint, SymbolAnnotation gets fill-only paint, and
            // every other type gets stroke-and-fill paint, the only case that receives isInit.
            switch (Type)
            {
                case ObjectType.Pivot:
                case ObjectType.PivotAnnotation:
                    return new Paint();
                case ObjectType.Arc:
                case ObjectType.Polyline:
                case ObjectType.Spline:
                case ObjectType.TextAnnotation:
                    return new StrokePaint(Handle, false);
                case ObjectType.SymbolAnnotation:
                    return new FillPaint(Handle, false);
                default:
                    return new StrokeFillPaint(Handle, false, isInit);
            }
        }
        #endregion

        #region Public methods
        public void SetHitTestVisible(bool visible)
        {
            Enchart2dApi.object_set_hit_test_visible(Handle, visible ? 1 : 0);
        }

        public bool GetHitTestVisible()
        {
            // Returns true when the native value is nonzero, as SetHitTestVisible sends 1 for true.
            return Enchart2dApi.object_get_hit_test_visible(Handle) != 0;
        }

        public void SetVisible(bool visible)
        {
            Enchart2dApi.object_set_visible(Handle, visible ? 1 : 0);
        }

        public bool GetVisible()
        {
            // Same comparison as above: true when the native value is nonzero.
            return Enchart2dApi.object_get_visible(Handle) != 0;
        }

        public void SetZIndex(int zIndex)
        {
            Enchart2dApi.object_set_zIndex(Handle, zIndex);
        }

        public int GetZIndex()
        {
            return Enchart2dApi.object_get_zIndex(Handle);
        }

        internal void Reset()
        {
            // Zeroing the handle makes Disposed true, so a later Dispose returns at once; the
            // native object is not released by this method.
            Handle = default;
        }

        public virtual void Dispose()
        {
            // Skips objects whose handle is zero, such as those reset by RemoveDrawing; otherwise
            // the paint is disposed, the scene entry is removed by Id and the parent drops the
            // object.
            if (Disposed) return;
            _paint?.Dispose();
            _paint = null;
            Parent?.Layer.RemoveScene(Id);
            Parent?.RemoveObject(this);
        }
        #endregion
    }
}
