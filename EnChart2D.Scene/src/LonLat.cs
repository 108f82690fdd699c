namespace EnChart2D.Scene;

/// <summary>A geographic coordinate in degrees, longitude first.</summary>
public readonly record struct LonLat(double Lon, double Lat);
