using Enchart2dSharp.Objects.Paints;

namespace Enchart2dSharp.Objects.Annotations.Canvas
{
    /// <summary>
    /// Circle given by center and radius; the cached values change before the native update.
    /// </summary>
    public class CircleDrawing : CanvasDrawing
    {
        public System.Windows.Point Center { get; private set; }
        public float Radius { get; private set; }

        protected override Paint CreatePaint()
        {
            // Arguments are passed as true, false, the same for every drawing shape shown.
            return new StrokeFillPaint(Handle, true, false);
        }

        public CircleDrawing(CanvasAnnotation parent, float cx, float cy, float radius) : base(parent, () => Enchart2dApi.circle_drawing_create_circle_drawing(parent.Handle, cx, cy, radius))
        {
            Radius = radius;
            Center = new System.Windows.Point(cx, cy);

        }
        public void SetCircle(float cx, float cy, float radius)
        {
            Radius = radius;
            Center = new System.Windows.Point(cx, cy);
            Enchart2dApi.circle_drawing_set_circle(Handle, cx, cy, radius);
        }
    }
}
