using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Constraint
{
    /// <summary>
    /// Represents a polygon constraint in 2D space, a closed region formed by a sequence of connected line segments.
    /// </summary>
    /// <remarks>The EnConstraintPolygon class is typically used to define areas or geometric boundaries
    /// within drawings or maps, such as for spatial analysis, masking, or region selection. It inherits from
    /// EnNaryConstraintObject and uses the enchart2d_object_info_t handle for native operations. Instances of this class
    /// are commonly used in drawing contexts where precise polygonal regions are required.</remarks>
    public sealed class EnConstraintPolygon : EnNaryConstraintObject
    {
        /// <summary>
        /// Gets the object type identifier that indicates the specific polygon constraint implementation.
        /// </summary>
        public override EnObjectType Type => EnObjectType.ConstraintPolygon;

        /// <summary>
        /// Initializes a new instance of the EnConstraintPolygon class for the specified map layer.
        /// </summary>
        /// <param name="layer">The map layer on which the polygon constraint will be created. Cannot be null.</param>
        public EnConstraintPolygon(EnMapLayer layer)
            : base(layer, () => Enchart2dApi.constraint_polygon_create_constraint_polygon_layer(layer.Handle, [], 0))
        {
        }

        /// <summary>
        /// Initializes a new instance of the EnConstraintPolygon class with the specified parent object.
        /// </summary>
        /// <param name="parent">The parent EnObject that owns this constraint polygon. Cannot be null.</param>
        public EnConstraintPolygon(EnObject parent)
            : base(parent, () => Enchart2dApi.constraint_polygon_create_constraint_polygon_object(parent.Handle, [], 0))
        {
        }

        /// <summary>
        /// Initializes a new instance of the EnConstraintPolygon class associated with the specified map layer, using
        /// the provided objects to define the polygon constraint.
        /// </summary>
        /// <param name="layer">The map layer on which the polygon constraint will be created. Cannot be null.</param>
        /// <param name="objs">A collection of objects that define the vertices or boundary of the polygon constraint. Cannot be null or
        /// contain null elements.</param>
        public EnConstraintPolygon(EnMapLayer layer, IEnumerable<EnObject> objs)
            : base(layer, () =>
            {
                // The ids are read when the base constructor runs the initializer, so the sequence
                // is enumerated once, there and then. An empty sequence gives a zero-length array,
                // the same as the layer-only constructor.
                var ids = objs.Select(x => x.Id).ToArray();
                // The array and its length go to the native call together, so the count always
                // matches the ids passed.
                return Enchart2dApi.constraint_polygon_create_constraint_polygon_layer(layer.Handle, ids, ids.Length);
            })
        {
        }

        /// <summary>
        /// Initializes a new instance of the EnConstraintPolygon class with the specified parent object and a collection
        /// of related objects.
        /// </summary>
        /// <param name="parent">The parent object that owns this constraint polygon. Cannot be null.</param>
        /// <param name="objs">A collection of objects to be associated with this constraint polygon. Cannot be null.</param>
        public EnConstraintPolygon(EnObject parent, IEnumerable<EnObject> objs)
            : base(parent, () =>
            {
                // The ids are taken from the EnObject.Id values of the given objects, not their
                // handles. The native side is given identifiers only.
                var ids = objs.Select(x => x.Id).ToArray();
                // Here the constraint is created under the parent's native handle rather than a
                // layer handle. Apart from that it is the same as the layer form.
                return Enchart2dApi.constraint_polygon_create_constraint_polygon_object(parent.Handle, ids, ids.Length);
            })
        {
        }

        /// <summary>
        /// Used by EnObjectFactory when a tree is rebuilt from native handles. The handle and id
        /// already exist, so no native create call is made.
        /// </summary>
        internal EnConstraintPolygon(IEnParentNode parent, nint handle, ulong id)
            : base(parent, handle, id)
        {
        }
    }
}
