using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Constraint
{
    /// <summary>
    /// Represents an abstract base class for a constraint object that can be applied to a single object, providing
    /// methods to assign and retrieve the constrained object.
    /// </summary>
    /// <remarks>EnUnaryConstraintObject is intended to be used as a base for constraint types that operate
    /// on a single object in a drawing or scene hierarchy. Derived classes can use the provided methods to manage which
    /// object is constrained. This class is typically used internally by the library and is not intended to be
    /// instantiated directly.</remarks>
    public abstract class EnUnaryConstraintObject : EnConstraintObject
    {
        /// <summary>
        /// The initializer returns the handle and id of the new native object.
        /// </summary>
        internal EnUnaryConstraintObject(IEnParentNode parent, Func<enchart2d_object_info_t> initialize)
            : base(parent, initialize)
        {
        }

        /// <summary>
        /// Wraps an existing native object while the tree is rebuilt from handles.
        /// </summary>
        internal EnUnaryConstraintObject(IEnParentNode parent, nint handle, ulong id)
            : base(parent, handle, id)
        {
        }

        /// <summary>
        /// Assigns the specified object to the constraint, replacing any previously assigned object.
        /// </summary>
        /// <param name="obj">The object to be assigned to the constraint. Cannot be null.</param>
        public void SetObject(EnObject obj)
        {
            // Only the object's Id goes to native. The managed instance itself is not stored.
            Enchart2dApi.unary_constraint_object_set_object(this.Handle, obj.Id);
        }

        /// <summary>
        /// Returns the object associated with this instance, if any.
        /// </summary>
        /// <remarks>The returned object is resolved from the underlying layer using the current handle. If
        /// no associated object exists, the method returns null. This method does not create or modify objects; it only
        /// retrieves an existing object if available.</remarks>
        /// <returns>The EnObject associated with this instance, or null if no object is associated.</returns>
        public EnObject? GetObject()
        {
            // The native call returns an id. FindObject turns it into the managed instance on this
            // layer, and the result is null if the layer has no object with that id.
            return this.Layer.FindObject(Enchart2dApi.unary_constraint_object_get_object(this.Handle));
        }
    }
}
