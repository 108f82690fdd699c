using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Objects.Base;

namespace Enchart2dSharp.Objects.Annotations.Canvas
{
    /// <summary>
    /// Base for shapes drawn on a canvas annotation. Handle zero means disposed or detached, and
    /// the transform properties cache the last values sent to native code. The paint is created
    /// lazily on first access, after Handle is set, because the paint is bound to that handle.
    /// </summary>
    public abstract class EnCanvasDrawing : EnNativeResource
    {
        public EnXY Translation { get; protected set; } = new EnXY(0, 0);
        public EnXY Scale { get; protected set; } = new EnXY(1, 1);
        public float Rotation { get; protected set; } = 0;

        public bool Disposed => Handle == IntPtr.Zero;


        private EnCanvasAnnotation _parent;

        public EnCanvasDrawing(EnCanvasAnnotation parent, Func<nint> initialize)
        {
            if (parent == null || initialize == null)
            {
                // Both are needed: initialize makes the native object, and parent tracks the
                // drawing for removal.
                throw new ArgumentNullException();
            }

            try
            {
                _handle = initialize();
                _parent = parent;
                // Registration happens only after the native create succeeds; any failure,
                // including from registration, is wrapped as InvalidOperationException.
                _parent.AddDrawing(this);

            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Native object initialization failed.", ex);
            }
        }

        public void SetTranslation(EnXY translation)
        {
            Translation = translation;
            Enchart2dApi.canvas_drawing_set_translation(Handle, (float)Translation.X, (float)Translation.Y);
        }

        public void SetScale(EnXY scale)
        {
            Scale = scale;
            Enchart2dApi.canvas_drawing_set_scale(Handle, (float)Scale.X, (float)Scale.Y);
        }

        public void SetRotation (float rotation)
        {
            Rotation = rotation;
            Enchart2dApi.canvas_drawing_set_rotation(Handle, Rotation);
        }

        /// <summary>
        /// The parent's RemoveDrawing removes the drawing natively and resets its handle; a drawing
        /// already removed that way returns at once.
        /// </summary>
        public override void Dispose()
        {
            if (Disposed)
            {
                return;
            }

            // The paint is released before the parent unlinks the drawing, while the handle is
            // still set.
            _paint?.Dispose();
            _paint = null;

            _parent.RemoveDrawing(this);
            _handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }
    }
}
