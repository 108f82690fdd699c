using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;
using System.Windows;
using Enchart2dSharp.Defines;

// ReSharper disable once CheckNamespace
namespace Enchart2dSharp.Objects.Geometries;

/// <summary>
/// Represents a point shape in the rendering engine.
/// </summary>
/// <remarks>
/// Points can be created with geographic coordinates (lon/lat) or relative to a parent
/// pivot. Supports dynamic position updates.
/// </remarks>
public class Point : Geometry
{
    /// <summary>
    /// Initializes a new point within the specified <paramref name="layer"/>.
    /// </summary>
    /// <param name="layer">The layer to which the point belongs.</param>
    /// <param name="lon">The longitude of the point.</param>
    /// <param name="lat">The latitude of the point.</param>
    /// <exception cref="PointInnerException">Point is out of range.</exception>
    /// <exception cref="MapLayerInnerException">The specified map layer is null.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Point(MapLayer layer, double lon, double lat) :
        base(layer, () =>
            Enchart2dApi.point_create_point(
                layer.Handle,
                lon,
                lat
            )
        )
    {
        // The layer constructor takes lon/lat; the pivot constructors take bearing and distance
        // from the parent.
        Type = ObjectType.Point;
    }

    /// <summary>
    /// Represents a Point geometry.
    /// </summary>
    /// <param name="parent">The parent node object to which the point belongs.</param>
    /// <param name="bearing">The bearing angle from the parent node to the point.</param>
    /// <param name="distance">The distance from the parent node to the point.</param>
    /// <exception cref="PointInnerException">Point is out of range.</exception>
    /// <exception cref="PivotInnerException">The specified pivot object is null.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Point(Pivot parent, double bearing, double distance) :
        base(parent, () => Enchart2dApi.relative_point_create_relative_point(
            parent.Handle,
            bearing,
            distance
        )
    )
    {
        Type = ObjectType.Point;
    }
    
    /// <summary>
    /// Represents a Point geometry.
    /// </summary>
    /// <param name="parent">The parent node object to which the point belongs.</param>
    /// <param name="bearing">The bearing angle from the parent node to the point.</param>
    /// <param name="distance">The distance from the parent node to the point.</param>
    /// <exception cref="PointInnerException">Point is out of range.</exception>
    /// <exception cref="AnnotationInnerException">The specified pivot annotation object is null.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Point(PivotAnnotation parent, double bearing, double distance) :
        base(parent, () => Enchart2dApi.relative_point_create_relative_point(
            parent.Handle,
            bearing,
            distance
        )
    )
    {
        Type = ObjectType.Point;
    }

    /// <summary>
    /// Wraps an existing native point without creating one; parent decides through IsChild which
    /// native API it uses.
    /// </summary>
    internal Point(IParentNode parent, nint handle, ulong id)
        : base(parent, handle, id)
    {
        Type = ObjectType.Point;
    }

    /// <summary>
    /// Sets the x and y coordinate values of the Point geometry.
    /// </summary>
    /// <param name="x">The x-coordinate value of the point.</param>
    /// <param name="y">The y-coordinate value of the point.</param>    
    public void SetCoordinate(double x, double y)
    {
        if (IsChild)
        {
            // For a child point the pair is an offset from the parent; for a layer point it is a
            // coordinate.
            Enchart2dApi.relative_point_set_offset(Handle, x, y);
        }
        else
        {
            Enchart2dApi.point_set_coordinate(Handle, x, y);
        }
    }
    
    /// <summary>
    /// Gets the x and y coordinate values of the Point geometry.
    /// </summary>
    /// <returns>The x and y coordinate values of the Point.</returns>
    public System.Windows.Point GetCoordinate()
    {
        // Zero defaults are returned if the native getter writes nothing.
        var (x, y) = (0.0, 0.0);
        if (IsChild)
        {
            Enchart2dApi.relative_point_get_offset(Handle, ref x, ref y);
        }
        else
        {
            Enchart2dApi.point_get_coordinate(Handle, ref x, ref y);
        }

        return new System.Windows.Point(x, y);
    }
}
