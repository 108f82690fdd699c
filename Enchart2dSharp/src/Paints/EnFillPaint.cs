/*
 * A paint fixed to fill style at construction that forwards fill alpha and fill color to native
 * code. The _canvas flag set by the base constructor chooses the drawing or the object variant of
 * each call. Stroke members are not overridden, so they keep EnPaint's empty setters and default
 * getters.
 */
namespace Enchart2dSharp.Paints;

using Enchart2dSharp.Core;
using Enchart2dSharp.Core.Structs;

internal class EnFillPaint : EnPaint
{
    public EnFillPaint(nint handle, bool canvas = false) : base(handle, canvas)
    {
        if (_canvas)
        {
            // The early return keeps the object-level style call below from also running for
            // canvas paints.
            Enchart2dApi.paint_set_style_drawing(_handle, (byte)StrokeFillStyle.FillStyle);
            return;
        }
        Enchart2dApi.paint_set_style_object(_handle, (byte)StrokeFillStyle.FillStyle);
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
        // Channels start at zero and are filled through ref by whichever native getter runs before
        // the color is built.
        float r = 0, g = 0, b = 0, a = 0;
        if(_canvas)
        {
            Enchart2dApi.paint_get_fill_color_drawing(_handle, ref r, ref g, ref b, ref a);
        }
        else
        {
            Enchart2dApi.paint_get_fill_color_object(_handle, ref r, ref g, ref b, ref a);
        }

        return new EnColor(r, g, b, a);
    }
}
