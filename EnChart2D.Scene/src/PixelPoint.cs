namespace EnChart2D.Scene;

/// <summary>A point in screen pixels.</summary>
public readonly record struct PixelPoint(double X, double Y);
