/*
 * Process-wide editor that drives interactive editing of one active object through the native map
 * layer: attach an object, begin a control unit at a point, update it as the pointer moves,
 * commit, then detach. The attached layer and the current control-unit handle are the shared state
 * that each step checks.
 */
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Core;

namespace Enchart2dSharp.Objects.Editor
{
    public sealed class ActiveObjectEditor
    {
        #region Private members
        /// <summary>
        /// Lazy&lt;T&gt; creates in a thread-safe way by default, so one instance is built on first
        /// access to Instance.
        /// </summary>
        private static readonly Lazy<ActiveObjectEditor> _instance = new(() => new ActiveObjectEditor());
        private nint _handle = nint.Zero;
        private MapLayer? _layer;
        #endregion

        #region Public members
        public bool IsAttached => _layer != null;
        public bool IsEditBegin => _handle != nint.Zero;
        public static ActiveObjectEditor Instance => _instance.Value;
        #endregion

        #region Public methods
        public void AttachedActiveObject(Core.Object obj)
        {
            // Null, disposed or layer-less objects are ignored silently, leaving any earlier
            // attachment in place.
            if (obj == null || obj.Disposed || obj.Layer == null) return;
            _layer = obj.Layer;
            Enchart2dApi.map_layer_set_active_object(_layer.Handle, obj.Handle);
        }

        public void BeginEdit(double x, double y, uint tolerance = 1)
        {
            // Does nothing until an object is attached; a zero handle from the native call leaves
            // IsEditBegin false, so Update and CommitEdit then do nothing.
            if (_layer != null) _handle = Enchart2dApi.map_layer_begin_control_unit(_layer.Handle, x, y, tolerance);
        }

        public void Update(double x, double y)
        {
            if (_handle == nint.Zero) return;
            Enchart2dApi.map_layer_update_control_unit(_handle, x, y);
        }

        public void CommitEdit()
        {
            if (_handle != nint.Zero)
            {
                Enchart2dApi.map_layer_commit_control_unit(_handle);
                _handle = nint.Zero;
            }
        }

        public void DetachedActiveObject()
        {
            if (_layer != null)
            {
                Enchart2dApi.map_layer_remove_active_object(_layer.Handle);
                _handle = nint.Zero;
                _layer = null;
            }
        }
        #endregion
    }
}
