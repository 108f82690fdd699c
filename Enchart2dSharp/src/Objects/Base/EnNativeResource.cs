using Enchart2dSharp.Paints;

namespace Enchart2dSharp.Objects.Base
{
    /// <summary>
    /// Provides a base class for objects that manage unmanaged native resources and require explicit disposal.
    /// </summary>
    /// <remarks>EnNativeResource is intended to be inherited by classes that encapsulate native resource
    /// handles, ensuring deterministic cleanup of unmanaged memory or system resources. It supports the standard
    /// IDisposable pattern, allowing consumers to release native resources promptly via Dispose. Implementations derived
    /// from this class should ensure that all unmanaged resources are released when Dispose is called, and may override
    /// protected methods to customize creation or disposal behavior. This class is typically used internally by library
    /// types that interop with native code and are not intended for direct unmanaged resource management by application
    /// code.</remarks>
    public abstract class EnNativeResource : IDisposable
    {
        /// <summary>
        /// The paint is created lazily through the Paint property, or eagerly when an object is
        /// rebuilt from native. It is disposed and cleared in Dispose.
        /// </summary>
        protected EnPaint? _paint;
        /// <summary>
        /// Zero means the object is not, or is no longer, attached to a native object. Init and
        /// Dispose both rely on this.
        /// </summary>
        protected nint _handle;

        /// <summary>
        /// Gets or sets the parent node in the layer's object hierarchy.
        /// </summary>
        public IEnParentNode? Parent { get; set; }

        /// <summary>
        /// Gets the paint object used to define the appearance of a graphical element.
        /// </summary>
        public IEnPaint Paint => _paint ?? (_paint = CreatePaint());

        /// <summary>
        /// Gets the unique identifier of the native object.
        /// </summary>
        public ulong Id { get; protected set; }

        /// <summary>
        /// Gets the native handle associated with the current instance.
        /// </summary>
        internal nint Handle => _handle;

        /// <summary>
        /// Gets a value indicating whether the object has been initialized and is associated with a valid handle.
        /// </summary>
        public bool Init => _handle != IntPtr.Zero;

        /// <summary>
        /// Resets the handle to its uninitialized state, indicating that it does not reference a valid native resource.
        /// </summary>
        /// <remarks>Call this method to mark the handle as invalid after releasing or before reinitializing the
        /// underlying resource. This is typically used in scenarios where handle reuse or cleanup is required, ensuring
        /// that stale handles are not mistakenly treated as valid.</remarks>
        internal void Reset()
        {
            // The container calls this after the native remove. A later Dispose then sees Init as
            // false and skips Parent.Remove, so the native object is not removed twice.
            _handle = IntPtr.Zero;
        }

        /// <summary>
        /// Releases all resources used by the current instance and notifies the parent container to remove this object.
        /// </summary>
        public virtual void Dispose()
        {
            // An object that has already been removed has a zero handle and skips the parent
            // removal.
            if (Init)
            {
                // The parent's Remove runs the native removal and then resets this handle.
                Parent?.Remove(this);
            }
            // The paint is released whether or not the object was still attached.
            _paint?.Dispose();
            _paint = null;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Creates the paint object responsible for rendering graphical objects.
        /// </summary>
        /// <param name="isInit">true to initialize the paint object with default values; otherwise, false. The default is false.</param>
        /// <returns>An <see cref="EnPaint"/> instance that can be used to define the appearance of graphical objects.</returns>
        protected abstract EnPaint CreatePaint(bool isInit = false);
    }
}
