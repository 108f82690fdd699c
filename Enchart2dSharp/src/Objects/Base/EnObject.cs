using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Paints;

namespace Enchart2dSharp.Objects.Base
{
    /// <summary>
    /// Provides a base class for managing native drawing objects in the Enchart2dSharp library, supporting hierarchy,
    /// z-index, modulation, and visibility properties.
    /// </summary>
    /// <remarks>EnObject serves as the foundation for all native drawing elements in Enchart2dSharp, such as
    /// shapes, constraints, and annotations. It encapsulates common behaviors for object management, including
    /// parent-child relationships, rendering order via z-index, color modulation, and visibility control. Derived
    /// classes must implement the Type property to specify the object type. Use this class to create, organize, and
    /// style custom drawing objects within a layer. Thread safety is not guaranteed; synchronize access if multiple
    /// threads interact with the same object.</remarks>
    public abstract class EnObject : EnNativeResource, IEnParentNode
    {
        /// <summary>
        /// Gets the object type that represents the category or class of this instance.
        /// </summary>
        public abstract EnObjectType Type { get; }

        /// <summary>
        /// Gets the child objects contained in this object.
        /// </summary>
        public IEnumerable<EnObject> ObjectList => _container.ObjectList.Cast<EnObject>();

        /// <summary>
        /// Gets the map layer that the object is currently placed on.
        /// </summary>
        public EnMapLayer Layer => Parent!.Layer;

        /// <summary>
        /// Holds the child objects. EnObject.Dispose disposes it before the base dispose runs.
        /// </summary>
        private readonly EnObjectContainer _container = new();

        /// <summary>
        /// Creates a new native object. The paint is not created here; it is made lazily on first
        /// access to Paint.
        /// </summary>
        internal EnObject(IEnParentNode parent, Func<enchart2d_object_info_t> initialize)
        {
            try
            {
                // The initializer makes the native object and returns its handle and id together.
                var ret = initialize.Invoke();
                Initialize(parent, ret.Handle, ret.Id);
            }
            catch (Exception e)
            {
                // Both initializer failures and Initialize failures are wrapped here. An
                // Initialize failure ends up wrapped twice.
                throw new InvalidOperationException("Native object initialization failed.", e);
            }
        }

        /// <summary>
        /// Wraps an existing native object and then mirrors its native children as managed objects.
        /// </summary>
        internal EnObject(IEnParentNode parent, nint handle, ulong id)
        {
            Initialize(parent, handle, id);

            // The paint is created with isInit true, which is passed on to EnStrokeFillPaint for
            // the default object types.
            _paint = CreatePaint(true);

            // Children are created only after this object is registered, so each child can find
            // this object as its parent and layer.
            var children = GetChildren();
            foreach (var child in children)
            {
                // The factory constructor attaches each child to this object. Its return value is
                // not needed, and an unregistered native type throws NotSupportedException.
                EnObjectFactory.CreateFromNative(this, child);
            }
        }

        /// <summary>
        /// The order matters. Parent must be set before Add, because Layer goes through Parent. The
        /// object is added to the parent before it is registered with the layer.
        /// </summary>
        private void Initialize(IEnParentNode parent, nint handle, ulong id)
        {
            try
            {
                if (parent is null)
                {
                    // A null parent is caught below and rethrown as InvalidOperationException.
                    throw new ArgumentNullException();
                }

                _handle = handle;
                Id = id;
                Parent = parent;
                // The container skips duplicates, so adding the same object twice does not list it
                // twice.
                Parent.Add(this);
                // The layer scene lookup is what FindObject and GetObjects rely on to resolve ids.
                Parent.Layer.AddScene(this);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Native object initialization failed.", e);
            }
        }

        /// <summary>
        /// Retrieves information about all child objects associated with the current object.
        /// </summary>
        /// <remarks>This method queries the native layer to obtain information about child objects. Each
        /// returned structure provides details such as the native handle and unique identifier of a child object. If the
        /// object has no children, an empty collection is returned.</remarks>
        /// <returns>An enumerable collection of child object information structures. The collection will be empty if the object has
        /// no child objects.</returns>
        protected IEnumerable<enchart2d_object_info_t> GetChildren()
        {
            int count = 0;
            // First call with a null buffer, made only to get the number of children.
            Enchart2dApi.object_get_children(Handle, null, ref count);

            using var buffer = new PooledArray<enchart2d_object_info_t>(count);
            // The second call may lower count. Only the first count entries are used.
            Enchart2dApi.object_get_children(Handle, buffer.Array, ref count);

            // The entries are copied out before the pooled buffer is returned.
            return buffer.ToArray(count);
        }

        protected override EnPaint CreatePaint(bool isInit = false)
        {
            // Type is abstract, so this switch relies on the derived class property being
            // available even though it is called from the constructor.
            switch (Type)
            {
                case EnObjectType.Pivot:
                case EnObjectType.PivotAnnotation:
                    // These pivot types get a plain EnPaint that is not bound to a native handle.
                    return new EnPaint();

                case EnObjectType.Arc:
                case EnObjectType.Polyline:
                case EnObjectType.Spline:
                case EnObjectType.TextAnnotation:
                    return new EnStrokePaint(this.Handle);

                case EnObjectType.SymbolAnnotation:
                    return new EnFillPaint(this.Handle);

                default:
                    // Every type not listed above gets a combined stroke and fill paint. isInit is
                    // passed only here.
                    return new EnStrokeFillPaint(this.Handle, false, isInit);
            }
        }


        /// <summary>
        /// Sets whether the object is visible to hit testing operations, such as mouse events in the containing
        /// environment.
        /// </summary>
        /// <remarks>Use this method to control whether the object responds to hit testing, which affects how
        /// mouse events and other input interactions are handled. This does not change the visual appearance of the
        /// object; it only determines if the object participates in hit testing.</remarks>
        /// <param name="visible">true to allow the object to receive hit testing events; otherwise, false to exclude it from hit testing.</param>
        public void SetHitTestVisible(bool visible)
        {
            // The bool is encoded as 1 for true and 0 for false for the native call.
            Enchart2dApi.object_set_hit_test_visible(Handle, visible ? 1 : 0);
        }

        /// <summary>
        /// Determines whether the object is hit-testable and can respond to input events.
        /// </summary>
        /// <remarks>Hit-testable objects receive input events such as mouse clicks or touches. If the object
        /// is not hit-testable, it will not respond to user interaction and input events will pass through it to objects
        /// behind it.</remarks>
        /// <returns>true if the object is hit-testable and can receive input events; otherwise, false.</returns>
        public bool GetHitTestVisible()
        {
            // The getter maps a nonzero native result to true, as the setter sends 1 for true.
            return Enchart2dApi.object_get_hit_test_visible(Handle) != 0;
        }

        /// <summary>
        /// Sets the visibility state of the object by enabling or disabling its rendering.
        /// </summary>
        /// <remarks>Use this method to show or hide the object on the map. When the object is not visible,
        /// it will not be rendered, but its position, z-index, and other properties remain unchanged and can be
        /// retrieved. Changing the visibility does not remove the object from the layer or affect its hit test state.
        /// </remarks>
        /// <param name="visible">true to make the object visible; false to hide the object.</param>
        public void SetVisible(bool visible)
        {
            // The bool is encoded as 1 for true and 0 for false.
            Enchart2dApi.object_set_visible(Handle, visible ? 1 : 0);
        }

        /// <summary>
        /// Determines whether the object is currently visible for rendering.
        /// </summary>
        /// <returns>true if the object can be rendered; otherwise, false.</returns>
        public bool GetVisible()
        {
            // A nonzero native result is returned as true.
            return Enchart2dApi.object_get_visible(Handle) != 0;
        }

        /// <summary>
        /// Sets the z-index value that determines the stacking order of the native object during rendering.
        /// </summary>
        /// <remarks>Objects with higher z-index values are rendered above those with lower values.
        /// Assigning the same z-index to multiple objects may result in unpredictable stacking order depending on the
        /// underlying implementation.</remarks>
        /// <param name="zIndex">The z-index value to assign to the object. Higher values render the object above those with lower values.</param>
        public void SetZIndex(int zIndex)
        {
            Enchart2dApi.object_set_zIndex(Handle, zIndex);
        }

        /// <summary>
        /// Returns the z-index property value.
        /// </summary>
        /// <returns>The z-index value of the object.</returns>
        public int GetZIndex()
        {
            return Enchart2dApi.object_get_zIndex(Handle);
        }

        /// <summary>
        /// Sets the color modulation values for the object's rendering.
        /// </summary>
        /// <remarks>Each parameter represents a normalized value between 0.0 and 1.0, where 1.0 applies no
        /// modulation and values less than 1.0 reduce the corresponding color component. The alpha parameter controls
        /// the object's opacity, with 0.0 being fully transparent and 1.0 fully opaque.</remarks>
        /// <param name="r">The red component modulation value, in the range [0, 1], where 0 indicates no red and 1 indicates no
        /// modulation.</param>
        /// <param name="g">The green component modulation value, in the range [0, 1], where 0 indicates no green and 1 indicates no
        /// modulation.</param>
        /// <param name="b">The blue component modulation value, in the range [0, 1], where 0 indicates no blue and 1 indicates no
        /// modulation.</param>
        /// <param name="a">The alpha (opacity) modulation value, in the range [0, 1], where 0 is fully transparent and 1 is fully
        /// opaque.</param>
        public void SetModulate(float r, float g, float b, float a)
        {
            Enchart2dApi.object_set_modulate(Handle, r, g, b, a);
        }

        /// <summary>
        /// Returns the current color modulation factors as a tuple containing red, green, blue, and alpha values.
        /// </summary>
        /// <returns>A Tuple containing the modulation values for red, green, blue, and alpha, in that order. Each value is in the
        /// range [0, 1]. Returns (0, 0, 0, 0) if the modulation values cannot be retrieved.</returns>
        public Tuple<float, float, float, float> GetModulate()
        {
            float red = 0;
            float green = 0;
            float blue = 0;
            float alpha = 0;

            // A native result of 0 counts as success. On any other result the values are not used
            // and (0, 0, 0, 0) is returned.
            if (Enchart2dApi.object_get_modulate(Handle, ref red, ref green, ref blue, ref alpha) == 0)
            {
                return new Tuple<float, float, float, float>(red, green, blue, alpha);
            }
            return new Tuple<float, float, float, float>(0, 0, 0, 0);
        }

        /// <summary>
        /// Retrieves the normalized spatial reference system (SRS) coordinates of the object's anchor point in Earth's
        /// geographic coordinate system.
        /// </summary>
        /// <returns>An <see cref="EnXY"/> structure containing the normalized SRS x and y coordinates, each in the range [0,1].
        /// Returns values as produced by the native library.</returns>
        public EnXY GetNormalizedPosition()
        {
            double x = 0;
            double y = 0;
            // The output values start at zero, so a call that writes nothing yields (0, 0).
            Enchart2dApi.object_get_normalized_position(Handle, ref x, ref y);

            return new EnXY(x, y);
        }

        /// <summary>
        /// Adds the specified object to the collection of child objects.
        /// </summary>
        /// <param name="obj">The object to add. Cannot be null.</param>
        public void AddObject(EnObject obj)
        {
            ((IEnParentNode)this).Add(obj);
        }

        /// <summary>
        /// Removes the specified object from the collection of child objects.
        /// </summary>
        /// <param name="obj">The object to remove. If the object is not present in the collection, the method has no effect.</param>
        public void RemoveObject(EnObject obj)
        {
            ((IEnParentNode)this).Remove(obj);
        }

        /// <summary>
        /// Removes all specified objects from the current object's child collection.
        /// </summary>
        /// <remarks>Any objects that do not exist in the current object's child collection are ignored.
        /// This method is typically used to detach multiple child objects in a single operation, improving efficiency
        /// when updating object hierarchies.</remarks>
        /// <param name="objs">A collection of child objects to remove. Each object must currently be a member of the container. If an object
        /// is not present, it is ignored.</param>
        public void RemoveObjects(IEnumerable<EnObject> objs)
        {
            ((IEnParentNode)this).RemoveAll(objs);
        }

        /// <summary>
        /// Only the managed list is updated here. No native call is made when a child is added.
        /// </summary>
        void IEnParentNode.Add(EnNativeResource obj)
        {
            _container.Add(obj);
        }

        void IEnParentNode.Remove(EnNativeResource obj)
        {
            // The native child removal runs only if the object was in the list, and the child's
            // handle is reset afterwards.
            _container.Remove(obj, h => Enchart2dApi.object_remove_child_object(this.Handle, h));
        }

        void IEnParentNode.RemoveAll(IEnumerable<EnNativeResource> objs)
        {
            // Each object goes through the same single remove. Objects not in this container are
            // skipped.
            _container.RemoveAll(objs, h => Enchart2dApi.object_remove_child_object(this.Handle, h));
        }

        /// <summary>
        /// Releases all resources used by the current object and disposes associated objects.
        /// </summary>
        /// <remarks>Call this method to free unmanaged and managed resources held by the object, indicating
        /// that the instance will no longer be used. After calling <see cref="Dispose"/>, the object should not be
        /// accessed again. This method is typically used to ensure deterministic resource cleanup in scenarios where
        /// the object is no longer needed.</remarks>
        public override void Dispose()
        {
            // The object is unregistered from the layer first, while Parent is still set. Without
            // it, FindObject could keep returning this object.
            Parent?.Layer.RemoveScene(Id);
            // The children are disposed before this object leaves its parent.
            _container.Dispose();
            // The base dispose removes this object from its parent and disposes the paint.
            base.Dispose();
        }
    }
}
