/*
 * Stroke-only paint over a native handle: each override forwards to the "drawing" or the "object"
 * family of native functions, picked by the _canvas flag set in the base constructor. Setters pass
 * values through, with enums narrowed to byte; getters read them back, and colors come back
 * through four ref floats. Fill members and SetStrokeFillStyle are not overridden, so they keep
 * EnPaint's no-ops, and GetStrokeFillStyle returns the base StrokeStyle default without a native
 * call. Dash patterns cross the boundary as a flat float array in a pooled buffer, flattened on
 * set and paired again on get.
 */
namespace Enchart2dSharp.Paints;

using System;
using System.Collections.Generic;
using System.Linq;
using Enchart2dSharp.Core.Structs;
using Core;

/// <summary>
/// 边
/// </summary>
internal class EnStrokePaint : EnPaint
{
    /// <summary>
    /// Paint that only strokes; the style is forced to StrokeStyle at construction, and fill
    /// members keep the base no-ops.
    /// </summary>
    public EnStrokePaint(IntPtr handle, bool canvas = false) : base(handle, canvas)
    {
        if (_canvas)
        {
            Enchart2dApi.paint_set_style_drawing(_handle, (byte)StrokeFillStyle.StrokeStyle);
            return;
        }
        Enchart2dApi.paint_set_style_object(_handle, (byte)StrokeFillStyle.StrokeStyle);
    }

    /// <summary>
    /// Same flattening as in EnStrokeFillPaint: each (on, off) pair becomes two consecutive floats
    /// and len counts floats, not pairs.
    /// </summary>
    public override void SetStrokeDashPathEffect(IEnumerable<(float, float)> interval, int phase = 0)
    {
        var len = interval.Count() * 2;
        // A pooled array can be longer than requested, so only the first len floats mean anything
        // and len, not Array.Length, goes to native code.
        using var buffer = new PooledArray<float>(len);
        // The loop bound calls Count() on every pass and each element is fetched twice with
        // ElementAtOrDefault, so a lazy or changing sequence is enumerated many times; e.g.
        // [(5,3),(2,1)] fills the buffer with 5,3,2,1 and sends len 4.
        for(int i = 0; i < interval.Count(); i++){
            buffer.Array[2 * i] = interval.ElementAtOrDefault(i).Item1;
            buffer.Array[2 * i + 1] = interval.ElementAtOrDefault(i).Item2;
        }
        if(_canvas)
        {
            Enchart2dApi.paint_set_stroke_dash_path_effect_drawing(_handle, buffer.Array , len, phase);
            return;
        }
        Enchart2dApi.paint_set_stroke_dash_path_effect_object(_handle, buffer.Array , len, phase);
    }

    /// <summary>
    /// The first call only asks for the length; the second fills the pooled buffer of that length.
    /// </summary>
    public override (IEnumerable<(float, float)>, int) GetStrokeDashPathEffect()
    {
        var result = new List<(float, float)>();
        int len = 0;float phase = 0;
        if(_canvas)
        {
            // With a null buffer the native function only writes the needed float count into len
            // (and phase), which sizes the pooled buffer below.
            Enchart2dApi.paint_get_stroke_dash_path_effect_drawing(_handle, null , ref len, ref phase);
        }else{
            Enchart2dApi.paint_get_stroke_dash_path_effect_object(_handle, null , ref len, ref phase);
        }
        using var buffer = new PooledArray<float>(len);

        if(_canvas)
        {
            // len is passed by ref again, and the pairing loop below uses len as it stands after
            // this call.
            Enchart2dApi.paint_get_stroke_dash_path_effect_drawing(_handle, buffer.Array , ref len, ref phase);
        }else{
            Enchart2dApi.paint_get_stroke_dash_path_effect_object(_handle, buffer.Array , ref len, ref phase);
        }
        // An odd reported length loses its last value because only whole pairs are read.
        for(int i = 0; i < len / 2; i++){
            // Floats are paired in order, e.g. 5,3,2,1 with len 4 gives [(5,3),(2,1)].
            result.Add((buffer.Array[2 * i], buffer.Array[2 * i + 1]));
        }
        // Phase is truncated to int on return.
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
        // Locals start at zero because C# requires ref arguments to be definitely assigned before
        // the call.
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
        // The byte-to-enum cast is unchecked, so a native value with no named StrokeCap member
        // still converts without an exception.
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
}
