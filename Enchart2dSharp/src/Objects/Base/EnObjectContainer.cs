namespace Enchart2dSharp.Objects.Base
{
    /// <summary>
    /// Represents a container that manages a collection of native resource objects and provides methods to add,
    /// remove, and dispose them.
    /// </summary>
    /// <remarks>EnObjectContainer is designed to facilitate the management of multiple EnNativeResource
    /// instances, ensuring that all contained resources are properly disposed when the container is disposed. The class
    /// is suitable for scenarios where native resources must be organized and released collectively, such as in
    /// interop-heavy environments. This class is not thread-safe; concurrent access from multiple threads requires
    /// external synchronization.</remarks>
    internal class EnObjectContainer : IDisposable
    {
        /// <summary>
        /// Gets a read-only list of native resource objects managed by the current context.
        /// </summary>
        public IReadOnlyList<EnNativeResource> ObjectList => _objects.AsReadOnly();

        /// <summary>
        /// Insertion order is kept, and Add prevents duplicates.
        /// </summary>
        private readonly List<EnNativeResource> _objects = [];

        /// <summary>
        /// Adds the specified object to the collection if it is not already present.
        /// </summary>
        /// <param name="obj">The object to add to the collection. Cannot be null.</param>
        public void Add(EnNativeResource obj)
        {
            // 跳过重复项
            if (!_objects.Contains(obj))
            {
                // Contains uses the default equality, which for these classes is reference
                // equality unless they override Equals.
                _objects.Add(obj);
            }
        }

        /// <summary>
        /// Removes the specified native resource and invokes the provided native cleanup action.
        /// </summary>
        /// <remarks>Use this method to safely remove a native resource from the collection and ensure that
        /// its underlying handle is released or cleaned up appropriately. The provided action should handle the native
        /// cleanup logic specific to the resource type.</remarks>
        /// <param name="obj">The native resource to remove from the collection.</param>
        /// <param name="removeNativeAction">An action that performs native cleanup for the specified resource's handle after it is removed. Cannot be
        /// null.</param>
        /// <returns>true if the resource was successfully removed; otherwise, false.</returns>
        public bool Remove(EnNativeResource obj, Action<nint> removeNativeAction)
        {
            // The native action and Reset run only when the object was actually in the list, so a
            // second remove does nothing.
            if (_objects.Remove(obj))
            {
                // The handle is read before Reset clears it.
                removeNativeAction.Invoke(obj.Handle);
                // After this, Init is false, so a later Dispose of the object does not call its
                // parent's Remove again.
                obj.Reset();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes all objects from the current container that are present in the specified collection.
        /// </summary>
        /// <remarks>This method applies the specified removal action to each object being removed, allowing
        /// for custom cleanup or notification. The operation is performed on a snapshot of the input collection, so
        /// modifications to the original collection during enumeration do not affect the removal process.</remarks>
        /// <param name="objs">The collection of objects to remove from the container. Only objects present in this collection will be
        /// removed.</param>
        /// <param name="removeNativeAction">An action that performs native removal of a resource.</param>
        public void RemoveAll(IEnumerable<EnNativeResource> objs, Action<nint> removeNativeAction)
        {
            // Uses a snapshot, so passing this container's own ObjectList does not change the list
            // while it is being enumerated.
            foreach (var obj in objs.ToList())
            {
                Remove(obj, removeNativeAction);
            }
        }

        /// <summary>
        /// Releases all resources used by the objects in the collection and clears the collection.
        /// </summary>
        /// <remarks>This method ensures that each object in the collection is properly disposed before the
        /// collection is cleared. After calling Dispose, the object is no longer usable.</remarks>
        public void Dispose()
        {
            // Uses a snapshot because each child's Dispose calls back into its parent's Remove,
            // which changes _objects.
            foreach (var obj in _objects.ToList())  // 转换为集合避免修改集合时的迭代异常
            {
                // Each child disposes its own subtree first, depth first.
                obj.Dispose();
            }
            // Clears whatever is left, such as entries whose Dispose did not remove them.
            _objects.Clear();
        }
    }
}
