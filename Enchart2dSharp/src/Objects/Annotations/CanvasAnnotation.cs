/*
 * Wraps a native canvas annotation created under a pivot or pivot annotation and keeps a managed
 * list of the CanvasDrawing wrappers that belong to it. Removing a drawing detaches it natively
 * and resets its handle, and disposing the annotation disposes each drawing still listed.
 */
using Enchart2dSharp.Defines;
using Enchart2dSharp.Objects.Annotations.Canvas;
using Enchart2dSharp.Objects.Core;

namespace Enchart2dSharp.Objects.Annotations
{
    public class CanvasAnnotation : Annotation
    {
        /// <summary>
        /// Managed record of drawings; RemoveDrawing and Dispose act only on entries added here.
        /// </summary>
        private List<CanvasDrawing> _drawings = new List<CanvasDrawing>();

        #region Public members
        /// <summary>
        /// 列表数据
        /// </summary>
        public IList<CanvasDrawing> DrawingList => this._drawings.ToList();
        #endregion

        #region Constructor
        public CanvasAnnotation(Geometries.Pivot parent)
            : base(parent, () =>
            {
                return Enchart2dApi.canvas_annotation_create_canvas_annotation(parent.Handle);
            })
        {
            this.Type = ObjectType.CanvasAnnotation;
        }

        public CanvasAnnotation(PivotAnnotation parent)
            : base(parent, () =>
            {
                return Enchart2dApi.canvas_annotation_create_canvas_annotation(parent.Handle);
            })
        {
            this.Type = ObjectType.CanvasAnnotation;
        }
        #endregion

        #region Public methods
        public void AddDrawing(CanvasDrawing obj)
        {
            // List.Contains uses Equals, so adding the same drawing twice keeps one entry; no
            // native call is made here.
            if (this._drawings.Contains(obj)) return;
            this._drawings.Add(obj);
        }

        public void RemoveDrawing(CanvasDrawing obj)
        {
            if (this._drawings.Contains(obj))
            {
                // The native removal reads obj.Handle, so it must run before Reset zeroes that
                // handle and makes obj report Disposed.
                Enchart2dApi.canvas_annotation_remove_canvas_drawing(Handle, obj.Handle);
                this._drawings.Remove(obj);
                obj.Reset();
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // Iterates over a copy so that a change to _drawings while a drawing disposes cannot
            // break the loop.
            this._drawings.ToList().ForEach(e =>
            {
                e.Dispose();
            });
            this._drawings.Clear();
        }
        #endregion
    }
}
