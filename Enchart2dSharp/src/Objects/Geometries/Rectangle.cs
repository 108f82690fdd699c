using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;
using System.Windows;
using Enchart2dSharp.Defines;

// ReSharper disable once CheckNamespace
namespace Enchart2dSharp.Objects.Geometries;

/// <summary>
/// Represents a rectangle shape in the rendering engine.
/// </summary>
/// <remarks>
/// Rectangles can be created with geographic coordinates (lon/lat) or relative to a parent
/// pivot. Supports configurable center, width, height, and rotation.
/// </remarks>
public class Rectangle : Geometry
{
    /// <summary>
    /// Initializes a new rectangle within the specified <paramref name="layer"/>.
    /// </summary>
    /// <param name="layer">The layer to which the rectangle belongs.</param>
    /// <param name="clon">The longitude of the center of the rectangle.</param>
    /// <param name="clat">The latitude of the center of the rectangle.</param>
    /// <param name="width">The width of the rectangle.</param>
    /// <param name="height">The height of the rectangle.</param>
    /// <exception cref="PointInnerException">Rectangle points are out of range.</exception>
    /// <exception cref="AreaParameterException">Rectangle area is out of range.</exception>
    /// <exception cref="MapLayerInnerException">The specified map layer is null.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Rectangle(MapLayer layer, double clon, double clat, double width, double height) :
        base(layer, () =>
            Enchart2dApi.rectangle_create_rectangle(
                layer.Handle,
                clon,
                clat,
                width,
                height
            )
        )
    {
        // The layer constructor takes the center as lon/lat; the pivot constructors place the
        // center by bearing and distance.
        Type = ObjectType.Rectangle;
    }

    /// <summary>
    /// Represents a rectangle geometry.
    /// </summary>
    /// <param name="parent">The parent node object to which the rectangle belongs.</param>
    /// <param name="bearing">The bearing angle from the parent node to the rectangle center.</param>
    /// <param name="distance">The distance from the parent node to the rectangle center.</param>
    /// <param name="width">The width of the rectangle.</param>
    /// <param name="height">The height of the rectangle.</param>
    /// <exception cref="PointInnerException">Rectangle points are out of range.</exception>
    /// <exception cref="AreaParameterException">Rectangle area is out of range.</exception>
    /// <exception cref="PivotInnerException">The specified pivot object is null.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Rectangle(Pivot parent, double bearing, double distance, double width, double height) :
        base(parent, () =>
            Enchart2dApi.relative_rectangle_create_relative_rectangle(
                parent.Handle,
                bearing,
                distance,
                width,
                height
            )
        )
    {
        // Both parent overloads share one relative create function, so Pivot and PivotAnnotation
        // children behave alike.
        Type = ObjectType.Rectangle;
    }
    
    /// <summary>
    /// Represents a rectangle geometry.
    /// </summary>
    /// <param name="parent">The parent node object to which the rectangle belongs.</param>
    /// <param name="bearing">The bearing angle from the parent node to the rectangle center.</param>
    /// <param name="distance">The distance from the parent node to the rectangle center.</param>
    /// <param name="width">The width of the rectangle.</param>
    /// <param name="height">The height of the rectangle.</param>
    /// <exception cref="PointInnerException">Rectangle points are out of range.</exception>
    /// <exception cref="AreaParameterException">Rectangle area is out of range.</exception>
    /// <exception cref="AnnotationInnerException">The specified pivot annotation object is null.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Rectangle(PivotAnnotation parent, double bearing, double distance, double width, double height) :
        base(parent, () =>
            Enchart2dApi.relative_rectangle_create_relative_rectangle(
                parent.Handle,
                bearing,
                distance,
                width,
                height
            )
        )
    {
        Type = ObjectType.Rectangle;
    }

    /// <summary>
    /// Represents a rectangle geometry.
    /// </summary>
    /// <param name="parent">The parent node object to which the rectangle belongs.</param>
    /// <param name="handle">The handler of the rectangle geometry.</param>
    /// <param name="id">The identifier of the rectangle geometry.</param>
    internal Rectangle(IParentNode parent, nint handle, ulong id)
        : base(parent, handle, id)
    {
        // Wraps an existing native rectangle; IsChild then picks the relative or absolute API.
        Type = ObjectType.Rectangle;
    }

    /// <summary>
    /// Sets the center of the rectangle geometry.
    /// </summary>
    /// <param name="x">The x-coordinate value of the center of the rectangle.</param>
    /// <param name="y">The y-coordinate value of the center of the rectangle.</param>
    public void SetCenter(double x, double y)
    {
        if (IsChild)
        {
            // For a child rectangle the center is in the parent's frame; for a layer rectangle it
            // is a coordinate.
            Enchart2dApi.relative_rectangle_set_center(Handle, x, y);
        }
        else
        {
            Enchart2dApi.rectangle_set_center(Handle, x, y);
        }
    }
    
    /// <summary>
    /// Sets the width of the rectangle.
    /// </summary>
    /// <param name="width">The width of the rectangle.</param>
    public void SetWidth(double width)
    {
        // Width and height are set separately, each in its own native call.
        if (IsChild)
        {
            Enchart2dApi.relative_rectangle_set_width(Handle, width);
        }
        else
        {
            Enchart2dApi.rectangle_set_width(Handle, width);
        }
    }

    /// <summary>
    /// Sets the height of the rectangle.
    /// </summary>
    /// <param name="height">The height of the rectangle.</param>
    public void SetHeight(double height)
    {
        if (IsChild)
        {
            Enchart2dApi.relative_rectangle_set_height(Handle, height);
        }
        else
        {
            Enchart2dApi.rectangle_set_height(Handle, height);
        }
    }

    /// <summary>
    /// Sets the rotation angle that plotting rectangle need to rotate
    /// </summary>
    /// <param name="rotation">Rotation angle</param>
    public void SetRotation(double rotation)
    {
        if (IsChild)
        {
            // Rotation goes straight to native code; nothing here normalises the angle.
            Enchart2dApi.relative_rectangle_set_rotation(Handle, rotation);
        }
        else
        {
            Enchart2dApi.rectangle_set_rotation(Handle, rotation);
        }
    }

    /// <summary>
    /// Gets the center of the rectangle.
    /// </summary>
    /// <returns>The center point of the rectangle.</returns>
    public System.Windows.Point GetCenter()
    {
        // The center reads as zero if the native getter writes nothing.
        var (x, y) = (0.0, 0.0);
        if (IsChild)
        {
            Enchart2dApi.relative_rectangle_get_center(Handle, ref x, ref y);
        }
        else
        {
            Enchart2dApi.rectangle_get_center(Handle, ref x, ref y);
        }

        return new System.Windows.Point(x, y);
    }

    /// <summary>
    /// Gets the width of the rectangle.
    /// </summary>
    /// <returns>The width of the rectangle.</returns>
    public double GetWidth()
    {
        // Getters use the same IsChild split as the setters so a value read back comes from the
        // object it was written to.
        return IsChild 
            ? Enchart2dApi.relative_rectangle_get_width(Handle) 
            : Enchart2dApi.rectangle_get_width(Handle);
    }

    /// <summary>
    /// Gets the height of the rectangle using the current settings.
    /// </summary>
    /// <returns>The height of the rectangle.</returns>
    public double GetHeight()
    {
        return IsChild
            ? Enchart2dApi.relative_rectangle_get_height(Handle)
            : Enchart2dApi.rectangle_get_height(Handle);
    }

    /// <summary>
    /// Gets the rotation angle of the rectangle.
    /// </summary>
    /// <returns>The rotation angle of rectangle.</returns>
    public double GetRotation()
    {
        return IsChild
            ? Enchart2dApi.relative_rectangle_get_rotation(Handle)
            : Enchart2dApi.rectangle_get_rotation(Handle);
    }
}
