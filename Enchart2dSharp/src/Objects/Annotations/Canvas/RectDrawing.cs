/*
 * Wraps a native rectangle drawing on a canvas annotation. The constructor passes center, width
 * and height to native creation and caches the same values; SetRect updates the cache first and
 * then sends the values to native code. Its paint is a stroke-and-fill paint on the same handle.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Paints;

namespace Enchart2dSharp.Objects.Annotations.Canvas
{
    /// <summary>
    /// Rectangle given by center, width and height, kept in sync with the native object.
    /// </summary>
    public class RectDrawing : EnCanvasDrawing
    {
        public EnXY Center { get; private set; }
        public float Width { get; private set; }
        public float Height { get; private set; }

        protected override EnPaint CreatePaint(bool isInit = false)
        {
            return new EnStrokeFillPaint(Handle, true, false);
        }

        public RectDrawing(EnCanvasAnnotation parent, float cx, float cy, float width, float height) : base(parent, () => Enchart2dApi.rect_drawing_create_rect_drawing(parent.Handle, cx, cy, width, height))
        {
            Width = width;
            Height = height;
            Center = new EnXY(cx, cy);
        }
        /// <summary>
        /// The cached properties change before the native call, so they already show the new values
        /// even if that call fails.
        /// </summary>
        public void SetRect(float cx, float cy, float width, float height)
        {
            Width = width;
            Height = height;
            Center = new EnXY(cx, cy);
            Enchart2dApi.rect_drawing_set_rect(Handle, cx, cy, width, height);
        }
    }
}
