using Enchart2dSharp.Core.Structs;

namespace EnChart2D.Scene;

/// <summary>
/// A node's paint: fill and stroke colours and stroke width, applied to the engine object's paint
/// on each Update. Changing a PaintDef in place marks no node dirty; assign the node's Paint.
/// </summary>
public sealed class PaintDef
{
    /// <summary>Fill colour, components in [0, 1]; transparent by default.</summary>
    public EnColor Fill { get; set; }

    /// <summary>Stroke colour, components in [0, 1]; opaque black by default.</summary>
    public EnColor Stroke { get; set; } = new(0, 0, 0, 1);

    /// <summary>Stroke width in pixels.</summary>
    public double StrokeWidth { get; set; } = 1;
}
