/*
 * Wraps a native chart instance held as a handle: the constructor creates it from settings JSON
 * and a render callback, and most methods forward to native calls on that handle, reporting
 * success as a zero return code. Rendered frames arrive through the callback, are borrowed from a
 * frame factory created with a count of eight, and are pushed to subscribers of Frames. Screen
 * conversions pass through the native projected plane: a screen point is taken as an offset from
 * the window centre and added to the projected position of the current centre longitude and
 * latitude. Dispose deletes the handle first, then completes the frame stream and releases the
 * factory and the delegate holder.
 */
using System;
using System.Reactive.Subjects;
using System.Windows;
using Enchart2dSharp.Core;

namespace Enchart2dSharp.Chart;

public class ChartModel : IDisposable
{
    public ChartModel(string settingsJson)
    {
        // The delegate is kept in a field, so it stays referenced while native code may still call
        // it; when the factory returns null, the frame is dropped and not published.
        _renderCallback = frame =>
        {
            var pooledFrame = _frameFactory.Borrow(frame);
            if (pooledFrame != null)
                _frames.OnNext(pooledFrame);
        };

        // A zero handle means creation failed, and throwing stops an object with no native
        // instance from being used.
        _ptr = Enchart2dApi.create_enchart2d_json(settingsJson, _renderCallback);
        if (_ptr == IntPtr.Zero)
            throw new Exception("error Enchart2dApi.create_enchart2d_json");
    }

    public void Dispose()
    {
        // A second Dispose finds the handle cleared and does nothing.
        if (_ptr == IntPtr.Zero)
        {
            return;
        }
        Enchart2dApi.delete_enchart2d(_ptr);
        // Clearing the handle is what turns any later Dispose into a no-op.
        _ptr = IntPtr.Zero;

        _view = null;

        // Subscribers get OnCompleted before the subject is disposed, because a disposed Subject
        // throws ObjectDisposedException on OnCompleted.
        _frames.OnCompleted();
        _frames.Dispose();

        _frameFactory.Dispose();
        _chartDelegate.Dispose();
    }

    public nint Ptr => _ptr;

    public void SetView(ChartView view)
    {
        if (_view is not null) _view = null;

        _view = view;
    }

    public IObservable<Frame> Frames => _frames;

    public double GetDpi()
    {
        var dpi = 0.0;
        // The native call fills dpi by reference and its return code is ignored, so a failing call
        // leaves 0; the other getters behave the same way.
        Enchart2dApi.enchart2d_get_dpi(_ptr, ref dpi);
        return dpi;
    }

    public (int width, int height) GetWindow()
    {
        var width = 0;
        var height = 0;
        Enchart2dApi.enchart2d_get_window(_ptr, ref width, ref height);

        return (width, height);
    }

    public bool SetWindow(int width, int height)
    {
        // Returns true only when the native call returns 0; the other setters follow the same
        // rule.
        return Enchart2dApi.enchart2d_set_window(_ptr, width, height) == 0;
    }

    public (double lon, double lat) GetLonLat()
    {
        var lon = 0.0;
        var lat = 0.0;
        Enchart2dApi.enchart2d_get_lon_lat(_ptr, ref lon, ref lat);

        return (lon, lat);
    }

    public bool SetLonLat(double lon, double lat)
    {
        return Enchart2dApi.enchart2d_set_lon_lat(_ptr, lon, lat) == 0;
    }

    public double GetScale()
    {
        var scale = 0.0;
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
        var rotation = 0.0;
        Enchart2dApi.enchart2d_get_rotation(_ptr, ref rotation);

        return rotation;
    }

    public bool SetRotation(double rotation)
    {
        return Enchart2dApi.enchart2d_set_rotation(_ptr, rotation) == 0;
    }

    /// <summary>
    /// Returns raw projected-plane coordinates, with no window offset applied.
    /// </summary>
    void LL2XY(double lon, double lat, ref double x, ref double y)
    {
        Enchart2dApi.enchart2d_ll2xy(_ptr, lon, lat, ref x, ref y);
    }

    /// <summary>
    /// Screen position is the projected point minus the projected centre plus half the window.
    /// Example: a window of 800x600, a centre projecting to (1000, 2000) and a target projecting to
    /// (1050, 1980) give (1050-1000+400, 1980-2000+300) = (450, 280).
    /// </summary>
    public Point LL2XY(double lon, double lat)
    {
        var pt = new Point();

        var (centerLon, centerLat) = GetLonLat();
        var (centerX, centerY) = (0.0, 0.0);
        LL2XY(centerLon, centerLat, ref centerX, ref centerY);

        var (x, y) = (0.0, 0.0);
        LL2XY(lon, lat, ref x, ref y);

        var (width, height) = GetWindow();

        pt.X = x - centerX + width * 0.5;
        pt.Y = y - centerY + height * 0.5;

        return pt;
    }

    void XY2LL(double x, double y, ref double lon, ref double lat)
    {
        Enchart2dApi.enchart2d_xy2ll(_ptr, x, y, ref lon, ref lat);
    }

    /// <summary>
    /// This is the inverse of LL2XY. With the same window and centre, screen (450, 280) gives the
    /// offset (50, -20), which is added to the centre to give the projected point (1050, 1980);
    /// that point is then converted to a Point with X as longitude and Y as latitude.
    /// </summary>
    public Point XY2LL(double x, double y)
    {
        var (width, height) = GetWindow();

        var (dx, dy) = (x - width * 0.5, y - height * 0.5);

        var (centerLon, centerLat) = GetLonLat();
        var (centerX, centerY) = (0.0, 0.0);
        LL2XY(centerLon, centerLat, ref centerX, ref centerY);

        var (lon, lat) = (0.0, 0.0);
        XY2LL(centerX + dx, centerY + dy, ref lon, ref lat);

        return new Point(lon, lat);
    }

    void LL2BD(double lon1, double lat1, double lon2, double lat2, ref double bearing, ref double distance)
    {
        Enchart2dApi.ll2bd(lon1, lat1, lon2, lat2, ref bearing, ref distance);
    }

    /// <summary>
    /// The result is packed into a Point, with X as bearing and Y as distance.
    /// </summary>
    public Point LL2BD(double lon1, double lat1, double lon2, double lat2)
    {
        var (bearing, distance) = (0.0, 0.0);
        LL2BD(lon1, lat1, lon2, lat2, ref bearing, ref distance);

        return new Point(bearing, distance);
    }

    /// <summary>
    /// Both screen points are converted with the current centre and window, so the same pixels give
    /// a different result after panning or zooming.
    /// </summary>
    public Point XY2BD(double x1, double y1, double x2, double y2)
    {
        var start = XY2LL(x1, y1);
        var end = XY2LL(x2, y2);

        var (bearing, distance) = (0.0, 0.0);
        LL2BD(start.X, start.Y, end.X, end.Y, ref bearing, ref distance);

        return new Point(bearing, distance);
    }


    void BD2LL(double lon0, double lat0, double bearing, double distance, ref double lon, ref double lat)
    {
        Enchart2dApi.bd2ll(lon0, lat0, bearing, distance, ref lon, ref lat);
    }

    public Point BD2LL(double lon0, double lat0, double bearing, double distance)
    {
        var (lon, lat) = (0.0, 0.0);
        BD2LL(lon0, lat0, bearing, distance, ref lon, ref lat);

        return new Point(lon, lat);
    }

    /// <summary>
    /// Goes from screen to longitude and latitude, moves by the bearing and distance through the
    /// native call, then goes back to screen through the public LL2XY.
    /// </summary>
    public Point BD2XY(double x, double y, double bearing, double distance)
    {
        var (lon, lat) = (0.0, 0.0);

        var pos = XY2LL(x, y);

        BD2LL(pos.X, pos.Y, bearing, distance, ref lon, ref lat);

        // lon, lat to xy

        return LL2XY(lon, lat);
    }

    public void Project(double lon, double lat, ref double x, ref double y)
    {
        Enchart2dApi.enchart2d_project(_ptr, lon, lat, ref x, ref y);
    }

    public void Unproject(double x, double y, ref double lon, ref double lat)
    {
        Enchart2dApi.enchart2d_unproject(_ptr, x, y, ref lon, ref lat);
    }

    /// <summary>
    /// The shift is applied in the raw projected plane, where one unit equals one screen pixel
    /// under LL2XY, so the centre moves by (dx, dy) pixels. The result of SetLonLat is discarded,
    /// and no Invalidate is issued.
    /// </summary>
    public void Translate(double dx, double dy)
    {
        var (lon, lat) = GetLonLat();
        double x = 0, y = 0;
        LL2XY(lon, lat, ref x, ref y);

        x += dx;
        y += dy;

        double lon1 = 0, lat1 = 0;
        XY2LL(x, y, ref lon1, ref lat1);

        SetLonLat(lon1, lat1);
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
        // The delegate holder turns the action into the value the native call receives; the final
        // argument is always 0.
        Enchart2dApi.enchart2d_begin_invoke(_ptr, _chartDelegate.Invoke(action), 0);
    }

    /// <summary>
    /// Zero before a successful construction and after Dispose.
    /// </summary>
    private nint _ptr = IntPtr.Zero;
    private ChartView? _view;

    private Enchart2dApi.enchart2d_render_callback _renderCallback;

    private FrameFactory _frameFactory = new(frameCount: 8);
    private Subject<Frame> _frames = new();

    private ChartDelegate _chartDelegate = new();
}
