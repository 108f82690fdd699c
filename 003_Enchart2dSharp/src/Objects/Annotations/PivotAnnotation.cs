using Enchart2dSharp.Defines;
using Enchart2dSharp.Objects.Core;
using Enchart2dSharp.Objects.Geometries;

namespace Enchart2dSharp.Objects.Annotations
{
    /// <summary>
    /// Groups child annotations under one native node; the managed list mirrors native children so
    /// removal and disposal can reach them.
    /// </summary>
    public class PivotAnnotation : Annotation, IParentNode
    {
        /// <summary>
        /// Returns a copy, so callers cannot change the tracked list and may iterate while objects
        /// are removed.
        /// </summary>
        public IList<Object> ObjectList => _objects.ToList();

        private List<Object> _objects = new List<Object>();

        public PivotAnnotation(Pivot parent) : base(parent, () => Enchart2dApi.pivot_annotation_create_pivot_annotation(parent.Handle))
        {
            Type = ObjectType.PivotAnnotation;
        }

        internal PivotAnnotation(IParentNode parent, IntPtr handle, ulong id) : base(parent, handle, id)
        {
            // Rebuilds managed wrappers for children that already exist natively, such as after
            // loading.
            foreach(var info in GetChildren())
            {
                CreateFromNative(this, info);
            }
            Type = ObjectType.PivotAnnotation;
        }

        public void AddObject(Object obj)
        {
            // Duplicates are ignored so the list holds each object at most once.
            if (_objects.Contains(obj))
            {
                return;
            }
           
            _objects.Add(obj);
        }

        public void RemoveObject(Object obj)
        {
            // Objects not in the list are ignored; the native child is removed first, then the
            // wrapper is detached and reset.
            if(_objects.Contains(obj))
            {
                Enchart2dApi.object_remove_child_object(Handle, obj.Handle);
                _objects.Remove(obj);
                obj.Reset();
            }
        }
        public void RemoveObjects(IEnumerable<Object> objs)
        {
            foreach(var obj in objs)
            {
                RemoveObject(obj);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // Iterates over a copy because disposing a child may remove it from this list.
            _objects.ToList().ForEach(x => x.Dispose());
            _objects.Clear();
        }
    }
}
