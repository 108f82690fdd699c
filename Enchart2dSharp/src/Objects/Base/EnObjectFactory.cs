using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Constraint;
using Enchart2dSharp.Objects.Geographic;
using Enchart2dSharp.Objects.Relative;

namespace Enchart2dSharp.Objects.Base
{
    /// <summary>
    /// Provides factory methods for creating instances of Enchart2dSharp objects that inherit from EnObject, based on
    /// their native handle and type information.
    /// </summary>
    /// <remarks>EnObjectFactory enables centralized creation of EnObject-derived instances from native
    /// chart objects, ensuring type safety and extensibility. All supported object types must be registered via the
    /// Register method before use. This class is typically used internally by the library and is not intended for
    /// direct instantiation by consumers.</remarks>
    internal static class EnObjectFactory
    {
        /// <summary>
        /// Maps each type name resolved from native to a constructor delegate. The map is filled
        /// once, in the static constructor.
        /// </summary>
        private static readonly Dictionary<EnObjectType, Func<IEnParentNode, nint, ulong, EnObject>> _creators;

        static EnObjectFactory()
        {
            _creators = new Dictionary<EnObjectType, Func<IEnParentNode, nint, ulong, EnObject>>();
            // Geographic
            Register<EnArc>(EnObjectType.Arc);
            Register<EnArrow>(EnObjectType.Arrow);
            Register<EnBlockArc>(EnObjectType.BlockArc);
            Register<EnCircle>(EnObjectType.Circle);
            Register<EnDonut>(EnObjectType.Donut);
            Register<EnEllipse>(EnObjectType.Ellipse);
            Register<EnExtent>(EnObjectType.Extent);
            Register<EnLine>(EnObjectType.Line);
            Register<EnPie>(EnObjectType.Pie);
            Register<EnPivot>(EnObjectType.Pivot);
            Register<EnPoint>(EnObjectType.Point);
            Register<EnPolygon>(EnObjectType.Polygon);
            Register<EnPolyline>(EnObjectType.Polyline);
            Register<EnRectangle>(EnObjectType.Rectangle);
            Register<EnSpline>(EnObjectType.Spline);
            Register<EnSquarePoint>(EnObjectType.SquarePoint);
            Register<EnSymbolMarker>(EnObjectType.SymbolMarker);
            Register<EnTextMarker>(EnObjectType.TextMarker);
            // Relative
            Register<EnRelativeArc>(EnObjectType.RelativeArc);
            Register<EnRelativeArrow>(EnObjectType.RelativeArrow);
            Register<EnRelativeBlockArc>(EnObjectType.RelativeBlockArc);
            Register<EnRelativeCircle>(EnObjectType.RelativeCircle);
            Register<EnRelativeDonut>(EnObjectType.RelativeDonut);
            Register<EnRelativeEllipse>(EnObjectType.RelativeEllipse);
            Register<EnRelativeLine>(EnObjectType.RelativeLine);
            Register<EnRelativePie>(EnObjectType.RelativePie);
            Register<EnRelativePivot>(EnObjectType.RelativePivot);
            Register<EnRelativePoint>(EnObjectType.RelativePoint);
            Register<EnRelativePolygon>(EnObjectType.RelativePolygon);
            Register<EnRelativePolyline>(EnObjectType.RelativePolyline);
            Register<EnRelativeRectangle>(EnObjectType.RelativeRectangle);
            Register<EnRelativeSpline>(EnObjectType.RelativeSpline);
            Register<EnRelativeSquarePoint>(EnObjectType.RelativeSquarePoint);
            Register<EnRelativeSymbolMarker>(EnObjectType.RelativeSymbolMarker);
            Register<EnRelativeTextMarker>(EnObjectType.RelativeTextMarker);
            // Constraint
            Register<EnConstraintAreaPivot>(EnObjectType.ConstraintAreaPivot);
            Register<EnConstraintLine>(EnObjectType.ConstraintLine);
            Register<EnConstraintLinePivot>(EnObjectType.ConstraintLinePivot);
            Register<EnConstraintPivot>(EnObjectType.ConstraintPivot);
            Register<EnConstraintPoint>(EnObjectType.ConstraintPoint);
            Register<EnConstraintPolygon>(EnObjectType.ConstraintPolygon);
            Register<EnConstraintPolyline>(EnObjectType.ConstraintPolyline);
            // Annotation
            Register<EnPivotAnnotation>(EnObjectType.PivotAnnotation);
            Register<EnSymbolAnnotation>(EnObjectType.SymbolAnnotation);
            Register<EnTextAnnotation>(EnObjectType.TextAnnotation);
            Register<EnOffScreenIndiacator>(EnObjectType.OffScreenIndicator);
            Register<EnCanvasAnnotation>(EnObjectType.CanvasAnnotation);
        }

        private static void Register<T>(EnObjectType type) where T : EnObject
        {
            // A later registration for the same type overwrites an earlier one.
            _creators[type] = (parent, handle, id) =>
            {
                // NonPublic is needed because the (IEnParentNode, nint, ulong) constructors are
                // internal. The lookup runs each time the delegate is invoked.
                var ctor = typeof(T).GetConstructor(
                    System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance,
                    null,
                    [typeof(IEnParentNode), typeof(nint), typeof(ulong)],
                    null);

                // A missing constructor is detected only when an object of that type is first
                // created, not when it is registered.
                if (ctor == null)
                    throw new InvalidOperationException($"Constructor (IEnParentNode, IntPtr, ulong) not found in {typeof(T).Name}");

                // Reflection invoke wraps any exception thrown by the constructor in a
                // TargetInvocationException.
                return (EnObject)ctor.Invoke([parent, handle, id]);
            };
        }

        /// <summary>
        /// Creates an EnObject instance from the specified native object information and parent node.
        /// </summary>
        /// <remarks>Use this method to instantiate EnObject-derived types that correspond to native objects
        /// within a chart or drawing context. The method determines the correct EnObject subclass based on the native
        /// object type. If the native type is not supported, an exception is thrown.</remarks>
        /// <param name="parent">The parent node to which the created EnObject instance will be attached.</param>
        /// <param name="info">The native object information structure containing the handle and identifier of the object to create.</param>
        /// <returns>An instance of a subclass derived from EnObject that represents the native object described by the provided
        /// information.</returns>
        public static EnObject CreateFromNative(IEnParentNode parent, enchart2d_object_info_t info)
        {
            // The type is read from native by its name string, not taken from info.
            var type = ResolveType(info.Handle);
            if (_creators.TryGetValue(type, out var creator))
            {
                return creator.Invoke(parent, info.Handle, info.Id);
            }

            // Names that do not parse resolve to Object. Object is not registered, so such names
            // also end up here.
            throw new NotSupportedException($"EnObjectType {type} is not registered in EnObjectFactory.");
        }

        private static EnObjectType ResolveType(nint handle)
        {
            int size = 0;
            // First call with a null buffer to get the length of the name in bytes.
            Enchart2dApi.object_get_type(handle, null, ref size);

            using var buffer = new PooledArray<byte>(size);
            Enchart2dApi.object_get_type(handle, buffer.Array, ref size);

            // Trailing NULs are trimmed, and the "Geodesic" part is removed, so a geodesic variant
            // maps to the same enum member as its plain name.
            string typeName = System.Text.Encoding.UTF8.GetString(buffer.Array, 0, size).TrimEnd('\0').Replace("Geodesic", "");  // ← 保证字符串不会带 '\0'

            // Case-insensitive parse. Integer strings would also parse, into possibly undefined
            // enum values.
            if (Enum.TryParse<EnObjectType>(typeName, true, out var result))
                return result;
            return EnObjectType.Object;
        }
    }
}
