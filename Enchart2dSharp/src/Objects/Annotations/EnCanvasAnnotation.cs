using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations.Canvas;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Annotations
{
    /// <summary>
    /// Represents an annotation that displays a bitmap composed of multiple vector-drawn elements on a map layer or child
    /// object, allowing for dynamic graphical overlays.
    /// </summary>
    /// <remarks>EnCanvasAnnotation enables the inclusion of custom vector graphics—such as polygons,
    /// polylines, ellipses, and other shapes—as part of a map annotation. The annotation holds the attached
    /// <see cref="EnCanvasDrawing"/> elements. This class is suitable for scenarios where annotation content must be
    /// drawn programmatically. The annotation's width and height can be adjusted after creation.</remarks>
    public class EnCanvasAnnotation : EnAnnotation
    {
        /// <summary>
        /// Gets a collection of drawing objects associated with the canvas.
        /// </summary>
        public IEnumerable<EnCanvasDrawing> DrawingList => _canvasContainer.ObjectList.Cast<EnCanvasDrawing>();

        /// <summary>
        /// Gets the object type identifier for the current instance.
        /// </summary>
        public override EnObjectType Type => EnObjectType.CanvasAnnotation;

        /// <summary>
        /// Drawings are tracked separately from child objects. They are disposed before the
        /// annotation's own children in Dispose.
        /// </summary>
        private readonly EnObjectContainer _canvasContainer = new();

        /// <summary>
        /// Initializes a new instance of the EnCanvasAnnotation class on the specified map layer with the given width
        /// and height.
        /// </summary>
        /// <param name="layer">The map layer on which the canvas annotation will be created. Cannot be null.</param>
        /// <param name="width">The width of the canvas annotation, in pixels. Must be a non-negative integer.</param>
        /// <param name="height">The height of the canvas annotation, in pixels. Must be a non-negative integer.</param>
        public EnCanvasAnnotation(EnMapLayer layer, int width, int height)
            : base(layer, () => Enchart2dApi.canvas_annotation_create_canvas_annotation_layer(layer.Handle, width, height))
        {
        }

        /// <summary>
        /// Initializes a new instance of the EnCanvasAnnotation class with the specified parent object, width, and
        /// height.
        /// </summary>
        /// <param name="parent">The parent object that owns this canvas annotation. Cannot be null.</param>
        /// <param name="width">The width of the canvas annotation, in pixels. Must be greater than zero.</param>
        /// <param name="height">The height of the canvas annotation, in pixels. Must be greater than zero.</param>
        public EnCanvasAnnotation(EnObject parent, int width, int height)
            : base(parent, () => Enchart2dApi.canvas_annotation_create_canvas_annotation_object(parent.Handle, width, height))
        {
        }

        /// <summary>
        /// Wraps an existing native canvas annotation, as when a layer is loaded or a parent's
        /// children are rebuilt.
        /// </summary>
        internal EnCanvasAnnotation(IEnParentNode parent, nint handle, ulong id)
            : base(parent, handle, id)
        {
        }

        /// <summary>
        /// Gets the width of the current canvas annotation, in pixels.
        /// </summary>
        /// <returns>The width of the canvas annotation.</returns>
        public int GetWidth()
        {
            // No managed cache is kept. Width and height are always read from native.
            return Enchart2dApi.canvas_annotation_get_width(this.Handle);
        }

        /// <summary>
        /// Sets the width of the canvas annotation in pixels.
        /// </summary>
        /// <param name="width">The width to assign to the canvas annotation, in pixels. Must be a non-negative integer.</param>
        public void SetWidth(int width)
        {
            Enchart2dApi.canvas_annotation_set_width(this.Handle, width);
        }

        /// <summary>
        /// Gets the height, in pixels, of the canvas annotation.
        /// </summary>
        /// <returns>The height of the canvas annotation in pixels.</returns>
        public int GetHeight()
        {
            return Enchart2dApi.canvas_annotation_get_height(this.Handle);
        }

        /// <summary>
        /// Sets the height of the canvas annotation in pixels.
        /// </summary>
        /// <param name="height">The height, in pixels, to assign to the canvas annotation. Must be a non-negative integer.</param>
        public void SetHeight(int height)
        {
            Enchart2dApi.canvas_annotation_set_height(this.Handle, height);
        }

        /// <summary>
        /// Adds a drawing to the canvas annotation.
        /// </summary>
        /// <remarks>A drawing that is already part of the annotation is not added again. Use this method to
        /// composite multiple drawings into a single annotation.</remarks>
        /// <param name="obj">The drawing to add to the canvas annotation. This object defines the graphical element to be rendered and
        /// must not be null.</param>
        public void AddDrawing(EnCanvasDrawing obj)
        {
            // Only the managed list is updated. No native attach call is made here, and duplicates
            // are ignored.
            _canvasContainer.Add(obj);
        }

        /// <summary>
        /// Removes the specified canvas drawing object from the collection and updates the native layer accordingly.
        /// </summary>
        /// <param name="obj">The canvas drawing object to remove from the collection. Cannot be null.</param>
        public void RemoveDrawing(EnCanvasDrawing obj)
        {
            // The native removal runs only if the drawing was in the list, and the drawing's
            // handle is then reset.
            _canvasContainer.Remove(obj, h => Enchart2dApi.canvas_annotation_remove_canvas_drawing(Handle, h));
        }

        /// <summary>
        /// Removes the specified collection of canvas drawing objects from the current context and updates the native
        /// layer accordingly.
        /// </summary>
        /// <remarks>If an object in the collection is not present, it is ignored.</remarks>
        /// <param name="objs">A collection of canvas drawing objects to remove. Each object must currently be associated with this
        /// context. Cannot be null.</param>
        public void RemoveDrawings(IEnumerable<EnCanvasDrawing> objs)
        {
            // The input is taken as a snapshot. Drawings not held here are skipped.
            _canvasContainer.RemoveAll(objs, h => Enchart2dApi.canvas_annotation_remove_canvas_drawing(Handle, h));
        }

        /// <summary>
        /// Releases the resources used by the current instance of the class.
        /// </summary>
        public override void Dispose()
        {
            // Drawings are disposed before EnObject.Dispose runs, while the annotation's handle is
            // still set.
            _canvasContainer.Dispose();
            // The base dispose unregisters the annotation from the scene, disposes its children
            // and removes it from its parent.
            base.Dispose();
        }
    }
}
