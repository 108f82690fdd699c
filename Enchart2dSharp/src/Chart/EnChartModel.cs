/*
 * Wraps a native chart handle created from JSON settings and forwards view queries and changes to
 * Enchart2dApi with that handle. The native side calls a render callback with frames. Each frame
 * is borrowed from a FrameFactory, pushed through a Subject to Frames subscribers, and then
 * restored. Screen conversions combine native projection with the window size so that the chart
 * center maps to the window center. Dispose deletes the handle, then completes the frame stream
 * and disposes its helpers.
 */
#nullable disable

using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;

using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;

namespace Enchart2dSharp.Chart;

public sealed class EnChartModel : IDisposable
{
    private nint _ptr;
    private EnChartView _view;
    /// <summary>
    /// The callback delegate is kept in a field so it stays referenced, and is not collected, for
    /// as long as the native side may call it.
    /// </summary>
    private Enchart2dApi.enchart2d_render_callback _renderCallback;
    private FrameFactory _frameFactory = new FrameFactory(8);
    private Subject<Frame> _frames = new Subject<Frame>();
    private EnChartDelegate _chartDelegate = new EnChartDelegate();

    /// <summary>
    /// Chart の新しいインスタンスを初期化します。
    /// </summary>
    /// <param name="settingsJson">設定の JSON 表現。</param>
    public EnChartModel(string settingsJson)
    {
        _renderCallback = (frame) =>
        {
            // When Borrow returns null, that frame is dropped and nothing is published.
            var f = _frameFactory.Borrow(frame);
            if (f != null)
            {
                _frames.OnNext(f);
                // Subject delivery is synchronous, so every subscriber has run before the frame is
                // restored.
                f.Restore();
            }
        };
        _ptr = Enchart2dApi.create_enchart2d_json(settingsJson, _renderCallback);
        if (_ptr == nint.Zero)
        {
            // A failed create throws, so a constructed model always holds a non-zero handle.
            throw new Exception("error Enchart2dApi.create_enchart2d_json");
        }
    }

    public void Dispose()
    {
        // A second Dispose finds the handle cleared and does nothing.
        if (_ptr == nint.Zero)
        {
            return;
        }
        // The native object is deleted before the handle is cleared; later calls then pass a zero
        // handle.
        Enchart2dApi.delete_enchart2d(_ptr);
        _ptr = nint.Zero;
        _view = null;
        // Completing the stream before disposing it lets subscribers see the end of Frames.
        _frames.OnCompleted();
        _frames.Dispose();
        _frameFactory.Dispose();
        _chartDelegate.Dispose();
    }

    public nint Ptr => _ptr;

    internal void SetView(EnChartView view)
    {
        if (_view != null)
        {
            _view = null;
        }
        // The new view replaces any previous one.
        _view = view;
    }

    /// <summary>
    /// Do runs per subscription, so each subscriber calls Hold on a frame before it receives it,
    /// ahead of the Restore done in the render callback.
    /// </summary>
    internal IObservable<Frame> Frames => _frames.Do(f => f.Hold());

    public double GetDpi()
    {
        double dpi = 0.0;
        Enchart2dApi.enchart2d_get_dpi(_ptr, ref dpi);
        return dpi;
    }

    public (int Width, int Height) GetWindow()
    {
        int width = 0;
        int height = 0;
        Enchart2dApi.enchart2d_get_window(_ptr, ref width, ref height);
        return (width, height);
    }

    public bool SetWindow(int width, int height)
    {
        // The native call returns 0 on success, so each Set* method returns true only in that
        // case.
        return Enchart2dApi.enchart2d_set_window(_ptr, width, height) == 0;
    }

    public EnLonLat GetLonLat()
    {
        double lon = 0.0;
        double lat = 0.0;
        Enchart2dApi.enchart2d_get_lon_lat(_ptr, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    public bool SetLonLat(double lon, double lat)
    {
        return Enchart2dApi.enchart2d_set_lon_lat(_ptr, lon, lat) == 0;
    }

    public double GetScale()
    {
        double scale = 0.0;
        Enchart2dApi.enchart2d_get_scale(_ptr, ref scale);
        return scale;
    }

    public bool SetScale(double scale)
    {
        return Enchart2dApi.enchart2d_set_scale(_ptr, scale) == 0;
    }

    public bool SetLocalScale(double scale, double lat)
    {
        return Enchart2dApi.enchart2d_set_local_scale(_ptr, scale, lat) == 0;
    }

    public double GetRotation()
    {
        double rotation = 0.0;
        Enchart2dApi.enchart2d_get_rotation(_ptr, ref rotation);
        return rotation;
    }

    public bool SetRotation(double rotation)
    {
        return Enchart2dApi.enchart2d_set_rotation(_ptr, rotation) == 0;
    }

    private void LL2XY(double lon, double lat, ref double x, ref double y)
    {
        Enchart2dApi.enchart2d_ll2xy(_ptr, lon, lat, ref x, ref y);
    }

    /// <summary>
    /// A point's projected coordinates are taken relative to the projected center and then offset
    /// by half the window. With an 800x600 window, a center at (1000,2000) and a point at
    /// (1010,1990), the result is (410,290).
    /// </summary>
    public EnXY LL2XY(double lon, double lat)
    {
        var center = GetLonLat();
        double centerX = 0.0;
        double centerY = 0.0;
        LL2XY(center.Lon, center.Lat, ref centerX, ref centerY);

        double x = 0.0;
        double y = 0.0;
        LL2XY(lon, lat, ref x, ref y);

        var (width, height) = GetWindow();
        return new EnXY(x - centerX + width * 0.5, y - centerY + height * 0.5);
    }

    private void XY2LL(double x, double y, ref double lon, ref double lat)
    {
        Enchart2dApi.enchart2d_xy2ll(_ptr, x, y, ref lon, ref lat);
    }

    public EnLonLat XY2LL(double x, double y)
    {
        var (width, height) = GetWindow();
        // This is the inverse of the public LL2XY: (410,290) in an 800x600 window gives dx = 10
        // and dy = -10, and with the center at (1000,2000) the point (1010,1990) is converted back
        // to lon/lat.
        double dx = x - width * 0.5;
        double dy = y - height * 0.5;

        var center = GetLonLat();
        double centerX = 0.0;
        double centerY = 0.0;
        LL2XY(center.Lon, center.Lat, ref centerX, ref centerY);

        double lon = 0.0;
        double lat = 0.0;
        XY2LL(centerX + dx, centerY + dy, ref lon, ref lat);
        return new EnLonLat(lon, lat);
    }

    /// <summary>
    /// The center is moved by (dx,dy) in projected units and written back as the new lon/lat; the
    /// return codes of the native calls are ignored.
    /// </summary>
    public void Translate(double dx, double dy)
    {
        var center = GetLonLat();
        double x = 0.0;
        double y = 0.0;
        Enchart2dApi.enchart2d_ll2xy(_ptr, center.Lon, center.Lat, ref x, ref y);

        double nlon = 0.0;
        double nlat = 0.0;
        Enchart2dApi.enchart2d_xy2ll(_ptr, x + dx, y + dy, ref nlon, ref nlat);
        Enchart2dApi.enchart2d_set_lon_lat(_ptr, nlon, nlat);
    }

    public void SetFrameRate(uint frameRate)
    {
        Enchart2dApi.enchart2d_set_frame_rate(_ptr, frameRate);
    }

    public void Invalidate(bool pushFront = false)
    {
        Enchart2dApi.enchart2d_invalidate(_ptr, pushFront ? 1 : 0);
    }

    public void BeginInvoke(Action action)
    {
        // The action passes through _chartDelegate.Invoke, and its result is handed to the native
        // begin_invoke with 0 as the last argument.
        Enchart2dApi.enchart2d_begin_invoke(_ptr, _chartDelegate.Invoke(action), 0);
    }
}
