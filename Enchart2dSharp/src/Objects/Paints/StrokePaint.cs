/*
 * StrokePaint forwards stroke properties of a native paint handle to the Enchart2dApi paint
 * functions, passing the _canvas flag each time. Its constructor always sets the native style to
 * Stroke. Unlike StrokeFillPaint, it overrides neither the style accessors nor any fill accessor.
 * Dash patterns and colors are converted the same way as in StrokeFillPaint: pairs are flattened
 * into a pooled float buffer, and colors are normalized before sending and denormalized on
 * reading.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Utils;

namespace Enchart2dSharp.Objects.Paints;

internal class StrokePaint : Paint
{
    public StrokePaint(nint handle, bool canvas = false) : base(handle, canvas)
    {
        // This runs for every instance, so wrapping a handle that already has a style resets it to
        // Stroke.
        Enchart2dApi.paint_set_style(_handle, (byte)StrokeFillStyle.Stroke, _canvas);
    }

    public override void SetStrokeDashPathEffect(List<(float mark, float space)> interval, int phase = 0)
    {
        // Two floats per (mark, space) pair, so three pairs give size 6, laid out as mark, space,
        // mark, space, mark, space.
        int size = interval.Count * 2;
        using var array = new PooledArray<float>(size);
            
        for (int i = 0; i < interval.Count; i++)
        {
            array.Array[2 * i] = interval[i].mark;
            array.Array[2 * i + 1] = interval[i].space;
        }
        
        Enchart2dApi.paint_set_stroke_dash_path_effect(_handle, array.Array, size, phase, _canvas);
    }
    public override (List<(float mark, float space)> interval, int phase) GetStrokeDashPathEffect()
    {
        var ret = new List<(float mark, float space)>();
        int size = 0;
        float phase = 0;

        // A null-buffer call obtains size and phase before the pooled buffer is allocated for the
        // call that fills it.
        Enchart2dApi.paint_get_stroke_dash_path_effect(_handle, null, ref size, ref phase, _canvas);
        
        using var array = new PooledArray<float>(size);

        Enchart2dApi.paint_get_stroke_dash_path_effect(_handle, array.Array, ref size, ref phase, _canvas);

        // Only whole pairs are rebuilt, so a size of 3 returns a single pair.
        for (int i = 0; i < size / 2; i++)
        {
            ret.Add(new ValueTuple<float, float>(array.Array[2 * i], array.Array[2 * i + 1]));
        }

        // The int cast truncates the float phase, so 1.9 returns 1.
        return (ret, (int)phase);
    }
    
    public override void SetStrokeAlpha(float alpha)
    {
        Enchart2dApi.paint_set_stroke_alpha(_handle, alpha, _canvas);
    }

    public override float GetStrokeAlpha()
    {
        return Enchart2dApi.paint_get_stroke_alpha(_handle, _canvas);
    }

    public override void SetStrokeColor(Color color)
    {
        // The color is converted with Util.NormalizeRGBA before the native call, and
        // GetStrokeColor reverses it with DenormalizeRGBA.
        var normalized = Util.NormalizeRGBA(color);
        Enchart2dApi.paint_set_stroke_color(_handle, normalized.R, normalized.G, normalized.B, normalized.A, _canvas);
    }

    public override Color GetStrokeColor()
    {
        float r = 0, g = 0, b = 0, a = 0;
        Enchart2dApi.paint_get_stroke_color(_handle, ref r, ref g, ref b, ref a, _canvas);
        return Util.DenormalizeRGBA(r, g, b, a);
    }

    public override void SetStrokeWidth(float width)
    {
        Enchart2dApi.paint_set_stroke_width(_handle, width, _canvas);
    }

    public override float GetStrokeWidth()
    {
        return Enchart2dApi.paint_get_stroke_width(_handle, _canvas);
    }

    public override void SetStrokeCap(StrokeCap cap)
    {
        Enchart2dApi.paint_set_stroke_cap(_handle, (byte)cap, _canvas);
    }

    public override StrokeCap GetStrokeCap()
    {
        return (StrokeCap)Enchart2dApi.paint_get_stroke_cap(_handle, _canvas);
    }

    public override void SetStrokeJoin(StrokeJoin join)
    {
        Enchart2dApi.paint_set_stroke_join(_handle, (byte)join, _canvas);
    }

    public override StrokeJoin GetStrokeJoin()
    {
        return (StrokeJoin)Enchart2dApi.paint_get_stroke_join(_handle, _canvas);
    }
}
