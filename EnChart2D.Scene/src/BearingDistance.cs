namespace EnChart2D.Scene;

/// <summary>A position relative to a pivot: bearing in degrees, distance in metres.</summary>
public readonly record struct BearingDistance(double Bearing, double Distance);
