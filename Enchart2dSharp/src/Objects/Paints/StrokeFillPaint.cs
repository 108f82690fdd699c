/*
 * StrokeFillPaint forwards every stroke and fill property of a native paint handle to the
 * Enchart2dApi paint functions, passing the _canvas flag with each call. The constructor puts the
 * paint into stroke-and-fill style unless isInit is set, and SetStrokeFillStyle can change the
 * style later. Colors go through Util.NormalizeRGBA before being sent and come back through
 * Util.DenormalizeRGBA. Enum values cross the boundary as bytes. On set, dash patterns are
 * flattened into a pooled float buffer; on get, they are rebuilt after a size query.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Enchart2dSharp.Defines;
using Enchart2dSharp.Utils;

namespace Enchart2dSharp.Objects.Paints;

internal class StrokeFillPaint : Paint
{
    /// <summary>
    /// When isInit is true the native style is left as it is, so a handle whose style was already
    /// set is not reset to StrokeAndFill.
    /// </summary>
    public StrokeFillPaint(nint handle, bool canvas = false, bool isInit = false) : base(handle, canvas)
    {
        if (!isInit)
        {
            Enchart2dApi.paint_set_style(_handle, (byte)StrokeFillStyle.StrokeAndFill, _canvas);
        }
        
    }
    
    public override void SetStrokeFillStyle(StrokeFillStyle style)
    {
        Enchart2dApi.paint_set_style(_handle, (byte)style, _canvas);
    }

    public override StrokeFillStyle GetStrokeFillStyle()
    {
        // The returned value is cast straight to the enum; any value the native side returns
        // passes the cast, including ones with no named member.
        return (StrokeFillStyle)Enchart2dApi.paint_get_style(_handle, _canvas);
    }
    
    /// <summary>
    /// Each (mark, space) pair fills two slots. For example, pairs (4, 2) and (1, 2) become 4, 2,
    /// 1, 2 with size 4, and that size is passed alongside the buffer.
    /// </summary>
    public override void SetStrokeDashPathEffect(List<(float mark, float space)> interval, int phase = 0)
    {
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

        // The first call passes a null buffer to obtain size. That size then allocates the pooled
        // array the second call fills.
        Enchart2dApi.paint_get_stroke_dash_path_effect(_handle, null, ref size, ref phase, _canvas);
        
        using var array = new PooledArray<float>(size);

        Enchart2dApi.paint_get_stroke_dash_path_effect(_handle, array.Array, ref size, ref phase, _canvas);

        // size / 2 pairs are read, so an odd size drops the last value; size 5 yields two pairs.
        for (int i = 0; i < size / 2; i++)
        {
            ret.Add(new ValueTuple<float, float>(array.Array[2 * i], array.Array[2 * i + 1]));
        }

        // The phase comes back as a float and the int cast truncates it, so 2.7 returns 2,
        // matching the int parameter of the setter.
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
        // Stroke and fill colors use the same normalize and denormalize pair, so a color that is
        // set and read back passes through both conversions.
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
    
    public override void SetFillAlpha(float alpha)
    {
        Enchart2dApi.paint_set_fill_alpha(_handle, alpha, _canvas);
    }
    
    public override float GetFillAlpha()
    {
        return Enchart2dApi.paint_get_fill_alpha(_handle, _canvas);
    }
    
    public override void SetFillColor(Color color)
    {
        var normalized = Util.NormalizeRGBA(color);
        Enchart2dApi.paint_set_fill_color(_handle, normalized.R, normalized.G, normalized.B, normalized.A, _canvas);
    }
    
    public override Color GetFillColor()
    {
        float r = 0, g = 0, b = 0, a = 0;
        Enchart2dApi.paint_get_fill_color(_handle, ref r, ref g, ref b, ref a, _canvas);
        return Util.DenormalizeRGBA(r, g, b, a);
    }
}
