/*
 * Base paint type holding a native paint handle and a _canvas flag that picks between the drawing
 * and object variants of each native call. Only the color filter is implemented here. Every other
 * stroke and fill member is a virtual no-op setter or a getter returning a fixed default, and
 * subclasses override the ones they support. The public parameterless constructor leaves the
 * handle at zero and _canvas false.
 */
namespace Enchart2dSharp.Paints;

using System;
using System.Collections.Generic;
using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;

public class EnPaint : IEnPaint, IDisposable
{
    /// <summary>
    /// Holds the last value given to SetColorFilter, starting at 1.0; it is never read back from
    /// native code.
    /// </summary>
    public float ColorFilter { get; private set; } = 1.0f;

    protected IntPtr _handle;
    protected bool _canvas;

    public EnPaint(){}

    protected EnPaint(IntPtr handle, bool canvas)
    {
        _handle = handle;
        _canvas = canvas;
    }

    public void SetColorFilter(float contrast)
    {
        // The stored value is updated before the native call, on both the canvas and object paths.
        ColorFilter = contrast;

        if (_canvas)
        {
            Enchart2dApi.paint_set_color_filter_drawing(_handle, contrast);
            return;
        }
        Enchart2dApi.paint_set_color_filter_object(_handle, contrast);
    }

    public virtual void SetStrokeFillStyle(StrokeFillStyle style)
    {
    }

    public virtual StrokeFillStyle GetStrokeFillStyle()
    {
        return StrokeFillStyle.StrokeStyle;
    }

    public virtual void SetStrokeDashPathEffect(IEnumerable<(float, float)> interval, int phase = 0)
    {
    }

    public virtual (IEnumerable<(float, float)>, int) GetStrokeDashPathEffect()
    {
        return new();
    }

    public virtual void SetStrokeAlpha(float alpha)
    {
    }

    public virtual float GetStrokeAlpha()
    {
        return 0.0f;
    }

    public virtual void SetStrokeColor(EnColor color)
    {
    }

    public virtual EnColor GetStrokeColor()
    {
        return new();
    }

    public virtual void SetStrokeWidth(float width)
    {
    }

    public virtual float GetStrokeWidth()
    {
        return 0.0f;
    }

    public virtual void SetStrokeCap(StrokeCap cap)
    {
    }

    public virtual StrokeCap GetStrokeCap()
    {
        return StrokeCap.ButtCap;
    }

    public virtual void SetStrokeJoin(StrokeJoin join)
    {
    }

    public virtual StrokeJoin GetStrokeJoin()
    {
        return StrokeJoin.MiterJoin;
    }

    public virtual void SetFillAlpha(float alpha)
    {
    }

    public virtual float GetFillAlpha()
    {
        return 0.0f;
    }

    public virtual void SetFillColor(EnColor color)
    {
    }

    public virtual EnColor GetFillColor()
    {
        return new();
    }

    public void Dispose()
    {
        // Dispose only clears the managed handle field; nothing here calls native code to release
        // the paint.
        _handle = IntPtr.Zero;
    }
}
