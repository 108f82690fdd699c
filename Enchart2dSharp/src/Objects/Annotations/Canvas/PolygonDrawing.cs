using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Paints;

namespace Enchart2dSharp.Objects.Annotations.Canvas
{
    /// <summary>
    /// Polygon shell sent as an array of points with the point count, so 3 points are sent as 3
    /// EnXY values.
    /// </summary>
    public class PolygonDrawing : EnCanvasDrawing
    {
        public IList<EnXY> Shell => _shell.ToList();
        protected override EnPaint CreatePaint(bool isInit = false)
        {
            return new EnStrokeFillPaint(Handle, true, false);
        }

        private List<EnXY> _shell = new List<EnXY>();
        public PolygonDrawing(EnCanvasAnnotation parent, List<EnXY> shell) : base(parent, () =>
        {
            return Enchart2dApi.polygon_drawing_create_polygon_drawing(parent.Handle, shell.ToArray(), shell.Count);
        })
        {
            // Keeps the caller's list itself, not a copy, so later outside changes show in Shell
            // but are not sent to native code.
            _shell = shell;
        }

        public void SetPolygon(List<EnXY> shell)
        {
            _shell = shell;
            Enchart2dApi.polygon_drawing_set_polygon(Handle, shell.ToArray(), shell.Count);
        }
    }
}
