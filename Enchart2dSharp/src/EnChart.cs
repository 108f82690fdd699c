using System.Reactive.Disposables;
using Enchart2dSharp.Chart;
using Enchart2dSharp.Chart.Controller;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Extension;

namespace Enchart2dSharp;

/// <summary>
///     EnChart2dSharp is a .NET library for rendering 2D charts.
///     It provides a set of APIs for creating and manipulating charts,
///     including support for latitude and longitude coordinates,
///     scale and rotation settings.
///     <example>
///         <code>
/// &lt;wpf:EnChartView DockPanel.Dock="Top"
/// Chart="{Binding Chart}"
/// HorizontalAlignment="Left" VerticalAlignment="Bottom"
/// Width="1280" Height="720"/&gt;
///         </code>
///     </example>
/// </summary>
public class EnChart : IDisposable
{
    private readonly string _setting;
    private EnChartModel _chartModel;

    private CompositeDisposable _disposables = [];

    private bool _disposedValue;

    /// <summary>
    /// The controller and model are released only from Dispose(true); a finalizer path does not
    /// touch them.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                // The frame subscriptions are removed first, so no frames reach the view while the
                // model is being released.
                _disposables.Dispose();
                ChartController.Dispose();
                _chartModel.Dispose();
            }

            _disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Exposes the native chart pointer owned by the model; it is only valid until Dispose.
    /// </summary>
    public nint Handle => _chartModel.Ptr;

    public IEnChartController ChartController { get; set; } = new EnChartController();

    public EnChart(string settings)
    {
        _setting = settings;
        _chartModel = new EnChartModel(_setting);
    }
    
    public EnChartModel Model => _chartModel;

    public void SetWindow(int width, int height)
    {
        _chartModel.SetWindow(width, height);
    }

    public (int width, int height) GetWindow()
    {
        return _chartModel.GetWindow();
    }

    public void SetLonLat(double lon, double lat)
    {
        _chartModel.SetLonLat(lon, lat);
    }

    public EnLonLat GetLonLat()
    {
        return _chartModel.GetLonLat();
    }

    public bool SetScale(double scale)
    {
        return _chartModel.SetScale(scale);
    }

    public bool SetLocalScale(double scale, double lat)
    {
        return _chartModel.SetLocalScale(scale, lat);
    }

    public double GetScale()
    {
        return _chartModel.GetScale();
    }

    public void SetRotation(double rotation)
    {
        _chartModel.SetRotation(rotation);
    }

    public double GetDpi()
    {
        return _chartModel.GetDpi();
    }

    public EnXY LLToXY(double lon, double lat)
    {
        return _chartModel.LL2XY(lon, lat);
    }

    public EnLonLat XYToLL(double x, double y)
    {
        return _chartModel.XY2LL(x, y);
    }

    public void Translate(double dx, double dy)
    {
        _chartModel.Translate(dx, dy);
    }

    public void SetFrameRate(uint frameRate)
    {
        _chartModel.SetFrameRate(frameRate);
    }

    public void Invalidate(bool pushFront = false)
    {
        _chartModel.Invalidate(pushFront);
    }

    /// <summary>
    /// The action is queued on the model and a redraw is then requested, so its effect shows up in
    /// the next frame.
    /// </summary>
    public void BeginInvoke(Action action)
    {
        _chartModel.BeginInvoke(action);
        Invalidate(false);
    }

    /// <summary>
    /// Each call adds another frame subscription. Binding one chart to several views makes every
    /// one of them receive frames; a view bound to another chart drops its old subscription.
    /// </summary>
    internal void UpdateChartView(EnChartView view)
    {
        view.Controller = ChartController;
        view.Model = Model;
        _chartModel.SetView(view);
        // ActualWidth and ActualHeight may still be zero before layout; OnRenderSizeChanged sets
        // the real size later.
        _chartModel.SetWindow((int)view.ActualWidth, (int)view.ActualHeight);
        view.FrameSubscription?.Dispose();
        view.FrameSubscription = _chartModel.Frames.Subscribe(view.UpdateFrame).AddTo(_disposables);
        _chartModel.Invalidate();
    }

    /// <summary>
    /// Handlers are keyed by name; key uniqueness depends on the controller's Add.
    /// </summary>
    public void AddHandler(string key, EnChartHandler handler)
    {
        ChartController.Add(key, handler);
    }

    public void RemoveHandler(string key)
    {
        ChartController.Remove(key);
    }
}
