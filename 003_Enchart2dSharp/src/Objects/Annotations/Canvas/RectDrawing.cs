using Enchart2dSharp.Objects.Paints;
using System.Windows;

namespace Enchart2dSharp.Objects.Annotations.Canvas
{
    /// <summary>
    /// Rectangle given by center, width and height, kept in sync with the native object.
    /// </summary>
    public class RectDrawing : CanvasDrawing
    {
        public Point Center { get; private set; }
        public float Width { get; private set; }
        public float Height { get; private set; }

        protected override Paint CreatePaint()
        {
            return new StrokeFillPaint(Handle, true, false);
        }

        public RectDrawing(CanvasAnnotation parent, float cx, float cy, float width, float height) : base(parent, () => Enchart2dApi.rect_drawing_create_rect_drawing(parent.Handle, cx, cy, width, height))
        {
            Width = width;
            Height = height;
            Center = new System.Windows.Point(cx, cy);
        }
        public void SetRect(float cx, float cy, float width, float height)
        {
            Width = width;
            Height = height;
            Center = new Point(cx, cy);
            Enchart2dApi.rect_drawing_set_rect(Handle, cx, cy, width, height);
        }
    }
}
