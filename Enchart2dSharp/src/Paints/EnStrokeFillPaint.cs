/*
 * Paint supporting both stroke and fill. Each override forwards to the native drawing or object
 * function according to _canvas, and getters read the current value back from native code. The
 * constructor sets the native style to StrokeAndFillStyle unless isInit is true, in which case the
 * existing native style is left unchanged. Dash intervals cross the boundary as a flat float array
 * of alternating pair values. On set, that array is built in a pooled buffer; on get, it is read
 * with a two-call length query.
 */
namespace Enchart2dSharp.Paints;

using System;
using System.Collections.Generic;
using System.Linq;
using Enchart2dSharp.Core.Structs;
using Core;

/// <summary>
/// 边和填充的画笔
/// </summary>
internal class EnStrokeFillPaint : EnPaint
{
    /// <summary>
    /// isInit defaults to false, so a plain construction overwrites whatever style the native paint
    /// already had.
    /// </summary>
    public EnStrokeFillPaint(IntPtr handle, bool canvas = false , bool isInit = false) : base(handle, canvas)
    {
        if(!isInit){
            if (_canvas)
            {
                Enchart2dApi.paint_set_style_drawing(_handle, (byte)StrokeFillStyle.StrokeAndFillStyle);
                // Returning here keeps the object-level style call from also running for canvas
                // paints.
                return;
            }
            Enchart2dApi.paint_set_style_object(_handle, (byte)StrokeFillStyle.StrokeAndFillStyle);
        }
    }

    public override void SetStrokeFillStyle(StrokeFillStyle style)
    {
        if(_canvas)
        {
            Enchart2dApi.paint_set_style_drawing(_handle, (byte)style);
            return;
        }
        Enchart2dApi.paint_set_style_object(_handle, (byte)style);
    }

    public override StrokeFillStyle GetStrokeFillStyle()
    {
        // The native byte is cast directly to StrokeFillStyle, matching the byte cast used by
        // SetStrokeFillStyle.
        return _canvas ? (StrokeFillStyle)Enchart2dApi.paint_get_style_drawing(_handle) : (StrokeFillStyle)Enchart2dApi.paint_get_style_object(_handle);
    }

    public override void SetStrokeDashPathEffect(IEnumerable<(float, float)> interval, int phase = 0)
    {
        // Each pair contributes two floats, so len is twice the pair count; for [(4, 2), (1, 1)],
        // len is 4 and the array holds 4, 2, 1, 1.
        var len = interval.Count() * 2;
        // The buffer is disposed by using when the method returns, after the native call has run.
        using var buffer = new PooledArray<float>(len);
        // interval is enumerated again for each Count and ElementAtOrDefault call, so every pair
        // is looked up by index on each pass.
        for(int i = 0; i < interval.Count(); i++){
            buffer.Array[2 * i] = interval.ElementAtOrDefault(i).Item1;
            buffer.Array[2 * i + 1] = interval.ElementAtOrDefault(i).Item2;
        }

        if(_canvas)
        {
            // len is passed as the float count, not the pair count.
            Enchart2dApi.paint_set_stroke_dash_path_effect_drawing(_handle, buffer.Array , len, phase);
            return;
        }
        Enchart2dApi.paint_set_stroke_dash_path_effect_object(_handle, buffer.Array , len, phase);
    }

    /// <summary>
    /// Two-call pattern: first with a null buffer so native code reports the length in len, then with
    /// a buffer of that size to copy the values.
    /// </summary>
    public override (IEnumerable<(float, float)>, int) GetStrokeDashPathEffect()
    {
        var result = new List<(float, float)>();
        int len = 0;float phase = 0;
        if(_canvas)
        {
            Enchart2dApi.paint_get_stroke_dash_path_effect_drawing(_handle, null , ref len, ref phase);
        }else{
            Enchart2dApi.paint_get_stroke_dash_path_effect_object(_handle, null , ref len, ref phase);
        }
        // If len is still 0 after the first call, the loop below adds no pairs and the result is
        // an empty list with the reported phase.
        using var buffer = new PooledArray<float>(len);

        if(_canvas)
        {
            // len is passed by ref again, so the second call may update it, and the loop uses that
            // final value.
            Enchart2dApi.paint_get_stroke_dash_path_effect_drawing(_handle, buffer.Array , ref len, ref phase);
        }else{
            Enchart2dApi.paint_get_stroke_dash_path_effect_object(_handle, buffer.Array , ref len, ref phase);
        }
        // Values are read back in pairs; an odd len drops the last value, e.g. len = 5 gives two
        // pairs.
        for(int i = 0; i < len / 2; i++){
            result.Add((buffer.Array[2 * i], buffer.Array[2 * i + 1]));
        }
        // (int)phase drops the fraction toward zero, e.g. 2.7 becomes 2 and -2.7 becomes -2.
        return new(result , (int)phase);
    }

    public override void SetStrokeAlpha(float alpha)
    {
        if(_canvas)
        {
            Enchart2dApi.paint_set_stroke_alpha_drawing(_handle, alpha);
            return;
        }
        Enchart2dApi.paint_set_stroke_alpha_object(_handle, alpha);
    }

    public override float GetStrokeAlpha()
    {
        return _canvas ? Enchart2dApi.paint_get_stroke_alpha_drawing(_handle) : Enchart2dApi.paint_get_stroke_alpha_object(_handle);
    }

    public override void SetStrokeColor(EnColor color)
    {
        if(_canvas)
        {
            Enchart2dApi.paint_set_stroke_color_drawing(_handle, color.R, color.G, color.B, color.A);
            return;
        }
        Enchart2dApi.paint_set_stroke_color_object(_handle, color.R, color.G, color.B, color.A);
    }

    public override EnColor GetStrokeColor()
    {
        // Color channels start at zero and are filled through ref by whichever native getter runs.
        float r = 0, g = 0, b = 0, a = 0;
        if(_canvas)
        {
            Enchart2dApi.paint_get_stroke_color_drawing(_handle, ref r, ref g, ref b, ref a);
        }
        else
        {
            Enchart2dApi.paint_get_stroke_color_object(_handle, ref r, ref g, ref b, ref a);
        }
        return new(r,g,b,a);
    }

    public override void SetStrokeWidth(float width)
    {
        if(_canvas)
        {
            Enchart2dApi.paint_set_stroke_width_drawing(_handle, width);
            return;
        }
        Enchart2dApi.paint_set_stroke_width_object(_handle, width);
    }

    public override float GetStrokeWidth()
    {
        return _canvas ? Enchart2dApi.paint_get_stroke_width_drawing(_handle) : Enchart2dApi.paint_get_stroke_width_object(_handle);
    }

    public override void SetStrokeCap(StrokeCap cap)
    {
        if(_canvas)
        {
            Enchart2dApi.paint_set_stroke_cap_drawing(_handle, (byte)cap);
            return;
        }
        Enchart2dApi.paint_set_stroke_cap_object(_handle, (byte)cap);
    }

    public override StrokeCap GetStrokeCap()
    {
        // Cap and join are sent as bytes and read back by casting the native byte to the enum.
        return _canvas ? (StrokeCap)Enchart2dApi.paint_get_stroke_cap_drawing(_handle) : (StrokeCap)Enchart2dApi.paint_get_stroke_cap_object(_handle);
    }

    public override void SetStrokeJoin(StrokeJoin join)
    {
        if(_canvas)
        {
            Enchart2dApi.paint_set_stroke_join_drawing(_handle, (byte)join);
            return;
        }
        Enchart2dApi.paint_set_stroke_join_object(_handle, (byte)join);
    }

    public override StrokeJoin GetStrokeJoin()
    {
        return _canvas ? (StrokeJoin)Enchart2dApi.paint_get_stroke_join_drawing(_handle) : (StrokeJoin)Enchart2dApi.paint_get_stroke_join_object(_handle);
    }

    public override void SetFillAlpha(float alpha)
    {
        if(_canvas)
        {
            Enchart2dApi.paint_set_fill_alpha_drawing(_handle, alpha);
            return;
        }
        Enchart2dApi.paint_set_fill_alpha_object(_handle, alpha);
    }

    public override float GetFillAlpha()
    {
        return _canvas ? Enchart2dApi.paint_get_fill_alpha_drawing(_handle) : Enchart2dApi.paint_get_fill_alpha_object(_handle);
    }

    public override void SetFillColor(EnColor color)
    {
        if(_canvas)
        {
            Enchart2dApi.paint_set_fill_color_drawing(_handle, color.R, color.G, color.B, color.A);
            return;
        }
        Enchart2dApi.paint_set_fill_color_object(_handle, color.R, color.G, color.B, color.A);
    }

    public override EnColor GetFillColor()
    {
        // Same ref read-back as GetStrokeColor, but for the fill color.
        float r = 0, g = 0, b = 0, a = 0;
        if(_canvas)
        {
            Enchart2dApi.paint_get_fill_color_drawing(_handle, ref r, ref g, ref b, ref a);
        }
        else
        {
            Enchart2dApi.paint_get_fill_color_object(_handle, ref r, ref g, ref b, ref a);
        }

        return new(r,g,b,a);
    }
}
