/*
 * WPF control that shows a chart's rendered frames in an Image and passes mouse input to a chart
 * controller. Setting the Chart property calls EnChart.UpdateChartView, which fills in Controller
 * and Model, sizes the model's window to this view and subscribes UpdateFrame to the model's
 * frames. Each frame is copied into a WriteableBitmap on the UI dispatcher. Size changes resize
 * the model's window and request a redraw. Each mouse override runs the base handler first and
 * forwards the event to Controller only if nothing has handled it yet.
 */
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Enchart2dSharp.Chart;
using Enchart2dSharp.Chart.Controller;
using Enchart2dSharp.Core;

namespace Enchart2dSharp;

/// <summary>
/// <see cref="EnChart"/> for WPF.
/// <code>
/// &lt;wpf:EnChartView DockPanel.Dock="Top"
///                      Chart="{Binding Chart}"
///                      HorizontalAlignment="Left" VerticalAlignment="Bottom"
///                      Width="1280" Height="720"/&gt;
/// </code>
/// </summary>
public sealed class EnChartView : ContentControl
{
    // https://learn.microsoft.com/en-us/dotnet/desktop/wpf/graphics-multimedia/how-to-create-and-use-a-wpf-custom-control-library-vs
    public static readonly System.Windows.DependencyProperty ChartProperty =
        System.Windows.DependencyProperty.Register("Chart", typeof(EnChart), typeof(EnChartView), new
            System.Windows.PropertyMetadata(null, BindChart));

    /// <summary>
    /// This Image is the control's only content; UpdateFrame sets its Source to the bitmap each
    /// time the bitmap is recreated.
    /// </summary>
    private Image image =new Image();

    public EnChartView()
    {
        Content = image;
    }

    public EnChart? Chart
    {
        get => (EnChart)GetValue(ChartProperty);
        set => SetValue(ChartProperty, value);
    }

    private static void BindChart(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e)
    {
        // A null or non-EnChart new value returns early, so clearing Chart leaves the view's
        // Controller, Model and FrameSubscription unchanged.
        if (d is not EnChartView view || e.NewValue is not EnChart chart)
        {
            return;
        }

        chart.UpdateChartView(view);
    }

    protected override void OnRenderSizeChanged(System.Windows.SizeChangedInfo info)
    {
        if (info.WidthChanged || info.HeightChanged)
        {
            // Zero sizes are skipped, so the model never gets a 0-wide or 0-high window; a
            // collapsed view reporting 0 x 720 keeps its previous window.
            if (info.NewSize.Width > 0 && info.NewSize.Height > 0)
            {
                // The casts truncate fractional sizes, so a width of 1280.6 becomes 1280.
                Model?.SetWindow((int)info.NewSize.Width, (int)info.NewSize.Height);
                Model?.Invalidate();
            }
        }

        base.OnRenderSizeChanged(info);
    }

    private WriteableBitmap? bitmap;

    internal void UpdateFrame(Core.Frame frame)
    {
        // Work is queued on this view's dispatcher at Render priority, so the bitmap and Image are
        // only touched on the UI thread, whichever thread emits the frame.
        _ = Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, () =>
        {
            // A new bitmap is made only on the first frame or when the frame size changes; frames
            // of the same size reuse the existing one.
            if (bitmap == null || bitmap.PixelWidth != frame.Width || bitmap.PixelHeight != frame.Height)
            {
                bitmap = new WriteableBitmap(frame.Width, frame.Height, 96, 96, System.Windows.Media.PixelFormats.Bgra32,
                    null);
                image.Source = bitmap;
            }

            // The stride is bytes per pixel times width: Bgra32 has 32 bits, so (32 + 7) / 8 = 4,
            // and a 1280-pixel-wide frame gives 5120 bytes per row.
            bitmap.WritePixels(new System.Windows.Int32Rect(0, 0, frame.Width, frame.Height),
                frame.Buf, frame.BufSize,
                ((System.Windows.Media.PixelFormats.Bgra32.BitsPerPixel + 7) / 8) * frame.Width);
            // Restore is called only after WritePixels has finished reading frame.Buf.
            frame.Restore();
        });
    }

    public IEnChartController? Controller { get; set; }
    public EnChartModel? Model { get; set; }
    /// <summary>
    /// EnChart.UpdateChartView disposes this before subscribing again, so rebinding the view
    /// replaces its frame feed instead of adding a second one.
    /// </summary>
    internal IDisposable? FrameSubscription { get; set; }

    protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e)
    {
        base.OnMouseDown(e);
        // A handler that sets Handled in the base call or in a class handler stops the event here,
        // and the controller never sees it.
        if (e.Handled)
        {
            return;
        }

        Controller?.OnMouseDown(this, e);
    }

    protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e)
    {
        base.OnMouseEnter(e);
        if (e.Handled)
        {
            return;
        }

        Controller?.OnMouseEnter(this, e);
    }

    protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
    {
        base.OnMouseLeave(e);
        if (e.Handled)
        {
            return;
        }

        Controller?.OnMouseLeave(this, e);
    }

    protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
    {
        base.OnMouseLeftButtonDown(e);
        if (e.Handled)
        {
            return;
        }

        Controller?.OnMouseLeftButtonDown(this, e);
    }

    protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
    {
        base.OnMouseLeftButtonUp(e);
        if (e.Handled)
        {
            return;
        }

        Controller?.OnMouseLeftButtonUp(this, e);
    }

    protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (e.Handled)
        {
            return;
        }

        Controller?.OnMouseMove(this, e);
    }

    protected override void OnMouseRightButtonDown(System.Windows.Input.MouseButtonEventArgs e)
    {
        base.OnMouseRightButtonDown(e);
        if (e.Handled)
        {
            return;
        }

        Controller?.OnMouseRightButtonDown(this, e);
    }

    protected override void OnMouseRightButtonUp(System.Windows.Input.MouseButtonEventArgs e)
    {
        base.OnMouseRightButtonUp(e);
        if (e.Handled)
        {
            return;
        }

        Controller?.OnMouseRightButtonUp(this, e);
    }

    protected override void OnMouseUp(System.Windows.Input.MouseButtonEventArgs e)
    {
        base.OnMouseUp(e);
        if (e.Handled)
        {
            return;
        }

        Controller?.OnMouseUp(this, e);
    }

    protected override void OnMouseWheel(System.Windows.Input.MouseWheelEventArgs e)
    {
        base.OnMouseWheel(e);
        if (e.Handled)
        {
            return;
        }

        Controller?.OnMouseWheel(this, e);
    }

    protected override void OnMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
    {
        base.OnMouseDoubleClick(e);
        if (e.Handled)
        {
            return;
        }

        Controller?.OnMouseDoubleClick(this, e);
    }
}
