/*
 * Circle shape on a canvas annotation whose centre and radius are cached in properties and kept
 * equal to the values last sent to native code, both at creation and through SetCircle.
 */
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Paints;

namespace Enchart2dSharp.Objects.Annotations.Canvas
{
    public class CircleDrawing : EnCanvasDrawing
    {
        public EnXY Center { get; private set; }
        public float Radius { get; private set; }

        protected override EnPaint CreatePaint(bool isInit = false)
        {
            return new EnStrokeFillPaint(Handle, true, false);
        }

        /// <summary>
        /// The creation lambda runs inside the base constructor, before Radius and Center are set
        /// here.
        /// </summary>
        public CircleDrawing(EnCanvasAnnotation parent, float cx, float cy, float radius) : base(parent, () => Enchart2dApi.circle_drawing_create_circle_drawing(parent.Handle, cx, cy, radius))
        {
            Radius = radius;
            Center = new EnXY(cx, cy);

        }
        public void SetCircle(float cx, float cy, float radius)
        {
            Radius = radius;
            Center = new EnXY(cx, cy);
            Enchart2dApi.circle_drawing_set_circle(Handle, cx, cy, radius);
        }
    }
}
