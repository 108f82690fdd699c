using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Constraint
{
    /// <summary>
    /// Represents a polyline constraint object in 2D space, used to define a sequence of connected line segments for
    /// constraint-based geometry.
    /// </summary>
    /// <remarks>The EnConstraintPolyline class is typically used in drawing, modeling, or geometric
    /// constraint systems where a continuous, possibly multi-segment line is required. It provides multiple constructors
    /// to bind the polyline to different parent objects or layers, enabling flexible integration with various geometric
    /// and drawing workflows. Instances of this class are usually managed by a native resource handle and should be used
    /// within the context of the library's drawing or constraint management framework.</remarks>
    public sealed class EnConstraintPolyline : EnNaryConstraintObject
    {
        /// <summary>
        /// Gets the object type identifier that indicates the specific polyline constraint type.
        /// </summary>
        public override EnObjectType Type => EnObjectType.ConstraintPolyline;

        /// <summary>
        /// Initializes a new instance of the EnConstraintPolyline class associated with the specified map layer.
        /// </summary>
        /// <param name="layer">The map layer to which the polyline constraint will be attached. Cannot be null.</param>
        public EnConstraintPolyline(EnMapLayer layer)
            : base(layer, () => Enchart2dApi.constraint_polyline_create_constraint_polyline_layer(layer.Handle, [], 0))
        {
        }

        /// <summary>
        /// Initializes a new instance of the EnConstraintPolyline class for the specified parent object.
        /// </summary>
        /// <param name="parent">The parent object that owns this polyline constraint. Cannot be null.</param>
        public EnConstraintPolyline(EnObject parent)
            : base(parent, () => Enchart2dApi.constraint_polyline_create_constraint_polyline_object(parent.Handle, [], 0))
        {
        }

        /// <summary>
        /// Initializes a new instance of the EnConstraintPolyline class associated with the specified map layer and set
        /// of objects.
        /// </summary>
        /// <param name="layer">The map layer to which the polyline constraint will be applied. Cannot be null.</param>
        /// <param name="objs">A collection of objects that define the polyline constraint. Cannot be null.</param>
        public EnConstraintPolyline(EnMapLayer layer, IEnumerable<EnObject> objs)
            : base(layer, () =>
            {
                // The sequence is enumerated once, inside the initializer that the base
                // constructor invokes. An empty sequence passes a zero-length array.
                var ids = objs.Select(x => x.Id).ToArray();
                // The length passed is always ids.Length, so the native side reads exactly the ids
                // supplied.
                return Enchart2dApi.constraint_polyline_create_constraint_polyline_layer(layer.Handle, ids, ids.Length);
            })
        {
        }

        /// <summary>
        /// Initializes a new instance of the EnConstraintPolyline class for the specified parent object and a collection
        /// of objects to which the polyline constraint will be applied.
        /// </summary>
        /// <param name="parent">The parent object that owns this polyline constraint. Cannot be null.</param>
        /// <param name="objs">A collection of objects to which the polyline constraint will be applied. Cannot be null.</param>
        public EnConstraintPolyline(EnObject parent, IEnumerable<EnObject> objs)
            : base(parent, () =>
            {
                // Only the Id of each object is sent. A null element in the sequence would throw
                // while the ids are being projected.
                var ids = objs.Select(x => x.Id).ToArray();
                // The constraint is created under the parent object's handle instead of a layer
                // handle.
                return Enchart2dApi.constraint_polyline_create_constraint_polyline_object(parent.Handle, ids, ids.Length);
            })
        {
        }

        /// <summary>
        /// Reached through reflection from EnObjectFactory when an existing native object is
        /// wrapped. It does not create a new native object.
        /// </summary>
        internal EnConstraintPolyline(IEnParentNode parent, nint handle, ulong id)
            : base(parent, handle, id)
        {
        }
    }
}
