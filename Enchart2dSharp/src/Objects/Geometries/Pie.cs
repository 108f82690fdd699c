using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;
using Enchart2dSharp.Defines;
using System.Windows;

// ReSharper disable once CheckNamespace
namespace Enchart2dSharp.Objects.Geometries;

/// <summary>
/// Represents a pie shape in the rendering engine.
/// </summary>
/// <remarks>
/// Pies can be created with geographic coordinates (lon/lat) or relative to a parent
/// pivot. Supports configurable center, radius, start bearing, and sweep angle.
/// </remarks>
public class Pie : Geometry
{
    /// <summary>
    /// Initializes a new pie within the specified <paramref name="layer"/>.
    /// </summary>
    /// <param name="layer">The layer to which the pie belongs.</param>
    /// <param name="lon">The longitude of the central point of the pie.</param>
    /// <param name="lat">The latitude of the central point of the pie.</param>
    /// <param name="radius">The radius of the pie.</param>
    /// <param name="startBearing">The bearing angle of the starting point of the pie.</param>
    /// <param name="sweepAngle">The sweep angle of the pie.</param>
    /// <exception cref="PointInnerException">Pie points are out of range.</exception>
    /// <exception cref="AreaParameterException">Pie radius is out of range.</exception>
    /// <exception cref="MathException">Pie angle is out of range.</exception>
    /// <exception cref="MapLayerInnerException">The specified map layer is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Pie(MapLayer layer, double lon, double lat, double radius, double startBearing, double sweepAngle) : 
        base(layer, () =>
            Enchart2dApi.pie_create_pie(
                layer.Handle,
                lon,
                lat,
                radius,
                startBearing,
                sweepAngle
            )
        )
    {
        // The layer constructor takes lon/lat for the center; the pivot constructors instead take
        // bearing and distance from the parent.
        Type = ObjectType.Pie;
    }

    /// <summary>
    /// Initializes a new pie within the specified <paramref name="parent"/> object.
    /// </summary>
    /// <param name="parent">The parent node object to which the pie belongs.</param>
    /// <param name="bearing">The bearing angle from the parent node to the center of the pie.</param>
    /// <param name="distance">The distance from the parent node to the center of the pie.</param>
    /// <param name="radius">The radius of the pie.</param>
    /// <param name="startBearing">The bearing angle of the starting point of the pie.</param>
    /// <param name="sweepAngle">The sweep angle of the pie.</param>
    /// <exception cref="PointInnerException">Pie points are out of range.</exception>
    /// <exception cref="AreaParameterException">Pie radius is out of range.</exception>
    /// <exception cref="MathException">Pie angle is out of range.</exception>
    /// <exception cref="PivotInnerException">The specified pivot object is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Pie(Pivot parent, double bearing, double distance, double radius, double startBearing, double sweepAngle) :
        base(parent, () =>
            Enchart2dApi.relative_pie_create_relative_pie(
                parent.Handle,
                bearing,
                distance,
                radius,
                startBearing,
                sweepAngle
            )
        )
    {
        // Relative pies are placed by bearing and distance from the parent pivot, then shaped by
        // the same radius, start bearing and sweep angle as absolute pies.
        Type = ObjectType.Pie;
    }
    
    /// <summary>
    /// Initializes a new pie within the specified <paramref name="parent"/> object.
    /// </summary>
    /// <param name="parent">The parent node object to which the pie belongs.</param>
    /// <param name="bearing">The bearing angle from the parent node to the center of the pie.</param>
    /// <param name="distance">The distance from the parent node to the center of the pie.</param>
    /// <param name="radius">The radius of the pie.</param>
    /// <param name="startBearing">The bearing angle of the starting point of the pie.</param>
    /// <param name="sweepAngle">The sweep angle of the pie.</param>
    /// <exception cref="PointInnerException">Pie points are out of range.</exception>
    /// <exception cref="AreaParameterException">Pie radius is out of range.</exception>
    /// <exception cref="MathException">Pie angle is out of range.</exception>
    /// <exception cref="AnnotationInnerException">The specified pivot annotation object is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Pie(PivotAnnotation parent, double bearing, double distance, double radius, double startBearing, double sweepAngle) :
        base(parent, () =>
            Enchart2dApi.relative_pie_create_relative_pie(
                parent.Handle,
                bearing,
                distance,
                radius,
                startBearing,
                sweepAngle
            )
        )
    {
        Type = ObjectType.Pie;
    }

    /// <summary>
    /// Represents a pie within the rendering engine.
    /// </summary>
    /// <param name="parent">The parent node object to which the pie belongs.</param>
    /// <param name="handle">The handler of the pie.</param>
    /// <param name="id">The identifier of the pie.</param>
    internal Pie(IParentNode parent, nint handle, ulong id)
        : base(parent, handle, id)
    {
        // Wraps an existing native pie without a create call; the handle's kind is decided later
        // by IsChild.
        Type = ObjectType.Pie;
    }

    /// <summary>
    /// Sets the center of the pie.
    /// </summary>
    /// <param name="x">The x-coordinate value of the centered point of the pie.</param>        
    /// <param name="y">The y-coordinate value of the centered point of the pie.</param>
    public void SetCenter(double x, double y)
    {
        // For a child pie the two values go to the relative setter and so are read in the parent's
        // frame; for a layer pie they are plain coordinates.
        if (IsChild)
        {
            Enchart2dApi.relative_pie_set_center(Handle, x, y);
        }
        else
        {
            Enchart2dApi.pie_set_center(Handle, x, y);
        }
    }

    /// <summary>
    /// Gets the center of the pie.
    /// </summary>
    /// <returns>The centered point of the pie.</returns>
    public System.Windows.Point GetCenter()
    {
        // Zero start values are returned unchanged if the native getter writes nothing.
        var (x, y) = (0.0, 0.0);
        if (IsChild)
        {
            Enchart2dApi.relative_pie_get_center(Handle, ref x, ref y);
        }
        else
        {
            Enchart2dApi.pie_get_center(Handle, ref x, ref y);
        }

        return new System.Windows.Point(x, y);
    }

    /// <summary>
    /// Sets the radius of the pie.
    /// </summary>
    /// <param name="radius">The radius of the pie to be set.</param>
    public void SetRadius(double radius)
    {
        if (IsChild)
        {
            Enchart2dApi.relative_pie_set_radius(Handle, radius);
        }
        else
        {
            Enchart2dApi.pie_set_radius(Handle, radius);
        }
    }

    /// <summary>
    /// Gets the radius of the pie.
    /// </summary>
    /// <returns>The radius of the pie.</returns>
    public double GetRadius()
    {
        // Scalar getters use the same IsChild split as the setters so reads and writes always hit
        // the same native object kind.
        return IsChild
            ? Enchart2dApi.relative_pie_get_radius(Handle)
            : Enchart2dApi.pie_get_radius(Handle);
    }

    /// <summary>
    /// Sets the start bearing angle of the pie.
    /// </summary>
    /// <param name="startAngle">The bearing angle of the starting point of the pie to be set.</param>
    public void SetStartBearing(double startAngle)
    {
        if (IsChild)
        {
            Enchart2dApi.relative_pie_set_start_bearing(Handle, startAngle);
        }
        else
        {
            Enchart2dApi.pie_set_start_bearing(Handle, startAngle);
        }
    }

    /// <summary>
    /// Gets the start bearing angle of the pie
    /// </summary>
    /// <returns>The bearing angle of the starting point of the pie.</returns>
    public double GetStartBearing()
    {
        return IsChild
            ? Enchart2dApi.relative_pie_get_start_bearing(Handle)
            : Enchart2dApi.pie_get_start_bearing(Handle);
    }

    /// <summary>
    /// Sets the sweep angle of the pie.
    /// </summary>
    /// <param name="sweepAngle">The sweep angle of the pie to be set.</param>
    public void SetSweepAngle(double sweepAngle)
    {
        // Range checks on the sweep angle are left to the native side; nothing here clamps or
        // normalises it.
        if (IsChild)
        {
            Enchart2dApi.relative_pie_set_sweep_angle(Handle, sweepAngle);
        }
        else
        {
            Enchart2dApi.pie_set_sweep_angle(Handle, sweepAngle);
        }
    }

    /// <summary>
    /// Gets the sweep angle of the pie.
    /// </summary>
    /// <returns>The sweep angle of the pie.</returns>
    public double GetSweepAngle()
    {
        return IsChild
            ? Enchart2dApi.relative_pie_get_sweep_angle(Handle)
            : Enchart2dApi.pie_get_sweep_angle(Handle);
    }
}
