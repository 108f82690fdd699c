using Enchart2dSharp.Objects.Paints;
using Enchart2dSharp.Utils;
using System.Windows;

namespace Enchart2dSharp.Objects.Annotations.Canvas
{
    /// <summary>
    /// Polygon shell sent as a flat x,y array of 2 × point count doubles, so 3 points become 6
    /// values.
    /// </summary>
    public class PolygonDrawing : CanvasDrawing
    {
        public IList<System.Windows.Point> Shell => _shell.ToList();
        protected override Paint CreatePaint()
        {
            return new StrokeFillPaint(Handle, true, false);
        }

        private List<System.Windows.Point> _shell = new List<System.Windows.Point>();
        public PolygonDrawing(CanvasAnnotation parent, List<System.Windows.Point> shell) : base(parent, () =>
        {
            int n = shell.Count * 2;
            using (var array = new PooledArray<Double>(n))
            {
                Util.ConvertTo2NArr(shell, array.Array);
                return Enchart2dApi.polygon_drawing_create_polygon_drawing(parent.Handle, array.Array, n);
            }
        })
        {
            // Keeps the caller's list itself, not a copy, so later outside changes show in Shell
            // but are not sent to native code.
            _shell = shell;
        }

        public void SetPolygon(List<System.Windows.Point> shell)
        {
            _shell = shell;
            int n = shell.Count * 2;
            using (var array = new PooledArray<Double>(n))
            {
                Util.ConvertTo2NArr(shell, array.Array);
                Enchart2dApi.polygon_drawing_set_polygon(Handle, array.Array, n);
            }
        }
    }
}
