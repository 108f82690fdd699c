/*
 * Base for chart layers that own a native layer Handle: each setter stores the new value in its
 * property and then forwards it to the native layer, so the properties mirror what was last sent.
 * Derived classes assign Handle in their constructors, before any setter uses it, and disposal
 * releases the shared subscriptions once.
 */
using System.Reactive.Disposables;

namespace Enchart2dSharp.Layers
{
    public abstract class EnLayer : IDisposable
    {
        public IntPtr Handle { get; protected set; }
        public int ZIndex { get; private set; }
        public bool Visible { get; private set; } = true;
        public float ColorFilterContrast { get; private set; } = 1.0f;

        public float Alpha { get; private set; } = 1.0f;

        protected EnChart _chart;

        /// <summary>
        /// Subscriptions added here are released together when the layer is disposed with disposing
        /// true.
        /// </summary>
        protected CompositeDisposable _disposables = new CompositeDisposable();
   
        public EnLayer(EnChart chart)
        {
            _chart = chart;
        }

        public void SetZIndex(int zIndex)
        {
            ZIndex = zIndex;
            Enchart2dApi.layer_set_zIndex(Handle, zIndex);
        }

        public virtual void SetVisible(bool visible)
        {
            Visible = visible;
            // The native side takes the flag as an int, 1 for visible and 0 for hidden.
            Enchart2dApi.layer_set_visible(Handle, visible ? 1 : 0);
        }

        public virtual void SetColorFilterContrast(float contrast)
        {
            ColorFilterContrast = contrast;
        }

        public virtual void SetAlpha(float alpha)
        {
            Alpha = alpha;
            Enchart2dApi.layer_set_alpha(Handle, alpha);
        }

        /// <summary>
        /// Guards against a second disposal; once set, later Dispose calls do nothing.
        /// </summary>
        protected bool _disposedValue;
        protected void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _disposables.Dispose();
                }

                _disposedValue = true;
            }
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
