/*
 * Paint contract for shapes: paired getters and setters for stroke and fill colour, alpha, width,
 * cap, join, dash pattern and which of stroke and fill is drawn; the three style enums are
 * byte-sized.
 */
using Enchart2dSharp.Core.Structs;
using System.Collections.Generic;

namespace Enchart2dSharp.Paints
{
    public enum StrokeCap : byte
    {
        ButtCap,
        RoundCap,
        SquareCap
    }
    public enum StrokeJoin : byte
    {
        MiterJoin,
        RoundJoin,
        BevelJoin
    }
    public enum StrokeFillStyle : byte
    {
        StrokeStyle,
        FillStyle,
        StrokeAndFillStyle
    }
    public interface IEnPaint
    {
       
        void SetColorFilter(float contrast);

        StrokeFillStyle GetStrokeFillStyle();
        void SetStrokeFillStyle(StrokeFillStyle style);
        /// <summary>
        /// Each tuple is one on length followed by one off length; phase defaults to zero, and the
        /// getter returns the pattern together with its phase.
        /// </summary>
        void SetStrokeDashPathEffect(IEnumerable<(float intervalOn, float intervalOff)> interval, int phase = 0);
        (IEnumerable<(float intervalOn, float intervalOff)> interval, int phase) GetStrokeDashPathEffect();
        void SetStrokeAlpha(float alpha);
        float GetStrokeAlpha();
        void SetStrokeColor(EnColor color);
        EnColor GetStrokeColor();
        void SetStrokeWidth(float width);
        float GetStrokeWidth();
        void SetStrokeCap(StrokeCap cap);
        StrokeCap GetStrokeCap();
        void SetStrokeJoin(StrokeJoin join);
        StrokeJoin GetStrokeJoin();

        void SetFillAlpha(float alpha);
        float GetFillAlpha();
        void SetFillColor(EnColor color);
        EnColor GetFillColor();
    }
}
