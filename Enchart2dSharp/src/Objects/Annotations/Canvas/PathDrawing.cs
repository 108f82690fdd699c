/*
 * Builds a canvas path from fluent calls that only append commands to a managed list; native code
 * sees nothing until Commit sends the whole list in one call, and each method returns this so
 * calls can be chained.
 */
using Enchart2dSharp.Defines;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Paints;
using System.Runtime.InteropServices;

namespace Enchart2dSharp.Objects.Annotations.Canvas
{
    public class PathDrawing : EnCanvasDrawing
    {

        protected override EnPaint CreatePaint(bool isInit = false)
        {
            return new EnStrokeFillPaint(Handle, true, false);
        }

        /// <summary>
        /// Commands stay here after Commit, so later appends extend the path and the next Commit
        /// resends everything.
        /// </summary>
        private readonly List<EnPathCmd> _cmds = new();


        public PathDrawing(EnCanvasAnnotation parent) : base(parent, () => Enchart2dApi.path_drawing_create_path_drawing(parent.Handle))
        {
        }

        public PathDrawing Clear()
        {
            _cmds.Clear();
            return this;
        }

        public PathDrawing MoveTo(float x, float y)
        {
            _cmds.Add(EnPathCmd.MoveTo(x, y));
            return this;
        }

        public PathDrawing LineTo(float x, float y)
        {
            _cmds.Add(EnPathCmd.LineTo(x, y));
            return this;
        }

        public PathDrawing QuadTo(float cx, float cy, float x, float y)
        {
            _cmds.Add(EnPathCmd.QuadTo(cx, cy, x, y));
            return this;
        }

        public PathDrawing CubicTo(float x1, float y1, float x2, float y2, float x3, float y3)
        {
            _cmds.Add(EnPathCmd.CubicTo(x1, y1, x2, y2, x3, y3));
            return this;
        }

        public PathDrawing Close()
        {
            _cmds.Add(EnPathCmd.Close());
            return this;
        }

        // 编辑结束后一次性刷新
        public PathDrawing Commit()
        {
            // An empty list sends nothing, so after Clear the native path keeps its last committed
            // shape until new commands are committed.
            if (_cmds.Count == 0)
            {
                return this;
            }

            // The span views the list's backing array without copying; fixed pins it so the
            // pointer stays valid for the native call and only inside this block.
            var span = CollectionsMarshal.AsSpan(_cmds);

            unsafe
            {
                fixed (EnPathCmd* p = &span.GetPinnableReference())
                {
                    Enchart2dApi.path_drawing_set_path(Handle, p, span.Length);
                }
            }

            return this;
        }
    }
}
