using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Constraint
{
    /// <summary>
    /// Represents a constraint object in 2D space that can be linked to multiple other objects and supports offset
    /// manipulation.
    /// </summary>
    /// <remarks>EnNaryConstraintObject provides methods for managing associations with multiple objects and
    /// adjusting offsets, which are typically used in drawing, modeling, or constraint-based design scenarios. Use this
    /// class when you need to define constraints that depend on or relate to more than one object, and when you require
    /// dynamic control over the spatial arrangement of those objects through offset values. This class is designed to be
    /// subclassed for specific constraint types and is not intended for direct instantiation outside the
    /// library.</remarks>
    public abstract class EnNaryConstraintObject : EnConstraintObject
    {
        /// <summary>
        /// The initializer returns the native handle and id. EnObject wraps any exception it throws
        /// in InvalidOperationException.
        /// </summary>
        internal EnNaryConstraintObject(IEnParentNode parent, Func<enchart2d_object_info_t> initialize)
            : base(parent, initialize)
        {
        }

        /// <summary>
        /// Wraps an existing native object. EnObject then creates its paint and rebuilds its
        /// children from native.
        /// </summary>
        internal EnNaryConstraintObject(IEnParentNode parent, nint handle, ulong id)
            : base(parent, handle, id)
        {
        }

        /// <summary>
        /// Replaces the current set of objects associated with this constraint with the specified collection.
        /// </summary>
        /// <remarks>This method updates the object collection by using the identifiers of the provided
        /// objects. The method does not return a value; to retrieve the updated set of objects,
        /// use <see cref="GetObjects"/>.</remarks>
        /// <param name="objects">The collection of objects to associate with this constraint. This replaces any objects previously set with
        /// SetObjects. Cannot be null.</param>
        public void SetObjects(IEnumerable<EnObject> objects)
        {
            // The objects are sent by Id. The whole set is replaced in a single native call, and
            // an empty sequence sends a count of zero.
            var ids = objects.Select(x => x.Id).ToArray();
            Enchart2dApi.nary_constraint_object_set_objects(_handle, ids, ids.Length);
        }

        /// <summary>
        /// Returns the objects associated with this instance.
        /// </summary>
        /// <remarks>The returned list reflects the objects currently associated with this
        /// instance that can be found on the layer. The order of objects in the list is determined by the underlying
        /// implementation.</remarks>
        /// <returns>A list of <see cref="EnObject"/> items. The list will be empty if no objects are associated.</returns>
        public IEnumerable<EnObject> GetObjects()
        {
            var list = new List<EnObject>();

            int count = 0;
            // This first call passes a null buffer and is used only to learn how many ids there
            // are.
            Enchart2dApi.nary_constraint_object_get_objects(_handle, null, ref count);

            // The array is sized from the first call. The second call may still change count, so
            // only count entries are read below.
            using var buffer = new PooledArray<ulong>(count);
            Enchart2dApi.nary_constraint_object_get_objects(this.Handle, buffer.Array, ref count);

            for (int i = 0; i < count; i++)
            {
                // Ids are resolved on this object's layer. Ids that the layer does not know are
                // skipped, so the list can be shorter than count.
                var obj = Layer.FindObject(buffer.Array[i]);
                if (obj is not null)
                {
                    list.Add(obj);
                }
            }

            return list;
        }

        /// <summary>
        /// Sets the collection of offset values of the constraint.
        /// </summary>
        /// <param name="offset">An enumerable collection of offset values to apply. Cannot be null.</param>
        public void SetOffset(IEnumerable<double> offset)
        {
            // The values are materialised once so that the array and its length stay in step in
            // the native call.
            var values = offset.ToArray();
            Enchart2dApi.nary_constraint_object_set_offset(_handle, values, values.Length);
        }

        /// <summary>
        /// Sets the offset value at the specified index in the native constraint object.
        /// </summary>
        /// <param name="index">The zero-based index of the offset value to update. Must be a valid index within the constraint object's
        /// offset collection.</param>
        /// <param name="offset">The new offset value to assign at the specified index.</param>
        public void SetOffset(int index, double offset)
        {
            // This overload takes a single index and value. No bounds check is done on the managed
            // side.
            Enchart2dApi.nary_constraint_object_set_offset(_handle, index, offset);
        }

        /// <summary>
        /// Gets the offsets currently applied to this constraint.
        /// </summary>
        /// <returns>A collection of <see cref="double"/> values representing the current set of offsets.</returns>
        public IEnumerable<double> GetOffset()
        {
            int count = 0;
            // Two-pass query: first the count is fetched with a null buffer, then the values are
            // filled in.
            Enchart2dApi.nary_constraint_object_get_offset(_handle, null, ref count);

            using var buffer = new PooledArray<double>(count);
            Enchart2dApi.nary_constraint_object_get_offset(this.Handle, buffer.Array, ref count);

            // Only count values are copied out, because the pooled array may be larger than
            // requested. The result is a fresh array, so it stays valid after the buffer is
            // returned to the pool.
            return buffer.ToArray(count);
        }

    }
}
