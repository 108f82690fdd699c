/*
 * Getter and setter pairs for a paint's stroke and fill settings, plus a colour filter set from a
 * contrast value.
 */
using System.Windows.Media;
using Enchart2dSharp.Defines;

namespace Enchart2dSharp.Objects.Paints;

public interface IPaint
{
    void SetColorFilter(float contrast);

    // common
    StrokeFillStyle GetStrokeFillStyle();

    void SetStrokeFillStyle(StrokeFillStyle style);

    /// <summary>
    /// Dash intervals are a list of float pairs with a phase that defaults to 0, and the getter
    /// returns both together as a tuple.
    /// </summary>
    void SetStrokeDashPathEffect(List<(float, float)> interval, int phase = 0);

    (List<(float, float)>, int) GetStrokeDashPathEffect();

    void SetStrokeAlpha(float alpha);

    float GetStrokeAlpha();

    void SetStrokeColor(Color color);

    Color GetStrokeColor();

    void SetStrokeWidth(float width);

    float GetStrokeWidth();

    void SetStrokeCap(StrokeCap cap);

    StrokeCap GetStrokeCap();

    void SetStrokeJoin(StrokeJoin join);

    StrokeJoin GetStrokeJoin();

    void SetFillAlpha(float alpha);

    float GetFillAlpha();

    void SetFillColor(Color color);

    Color GetFillColor();
}
