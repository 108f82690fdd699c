using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;
using System.Windows;
using System.Windows.Media;
using Enchart2dSharp.Utils;
using Enchart2dSharp.Defines;

// ReSharper disable once CheckNamespace
namespace Enchart2dSharp.Objects.Geometries;

/// <summary>
/// Represents a line shape in the rendering engine.
/// </summary>
/// <remarks>
/// Lines can be created with geographic coordinates (lon/lat) or relative to a parent
/// pivot. Supports custom head and tail endings for directional lines.
/// </remarks>
public class Line : Geometry
{
    /// <summary>
    /// Initializes a new line within the specified <paramref name="layer"/>.
    /// </summary>
    /// <param name="layer">The layer to which the line belongs.</param>
    /// <param name="start">The starting point of the line.</param>
    /// <param name="end">The ending point of the line.</param>
    /// <exception cref="PointInnerException">Line points are out of range.</exception>
    /// <exception cref="MapLayerInnerException">The specified map layer is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Line(MapLayer layer, System.Windows.Point start, System.Windows.Point end) :
        base(layer, () =>
            Enchart2dApi.line_create_line(
                layer.Handle,
                start.X,
                start.Y,
                end.X,
                end.Y
            )
        )
    {
        // Type is set after the base constructor has run the native create delegate; if that call
        // throws, the object is never tagged.
        Type = ObjectType.Line;
    }

    /// <summary>
    /// Initializes a new line within the specified <paramref name="parent"/>.
    /// </summary>
    /// <param name="parent">The parent node object to which the line belongs.</param>
    /// <param name="start">The starting point of the line.</param>
    /// <param name="end">The ending point of the line.</param>
    /// <exception cref="PointInnerException">Line points are out of range.</exception>
    /// <exception cref="PivotInnerException">The specified pivot object is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Line(Pivot parent, System.Windows.Point start, System.Windows.Point end) :
        base(parent, () => Enchart2dApi.relative_line_create_relative_line(
            parent.Handle,
            start.X,
            start.Y,
            end.X,
            end.Y
        )
    )
    {
        // The Pivot and PivotAnnotation overloads both call the same relative create function with
        // the parent's handle, so start and end are relative to the parent, not geographic.
        Type = ObjectType.Line;
    }
    
    /// <summary>
    /// Initializes a new line within the specified <paramref name="parent"/>.
    /// </summary>
    /// <param name="parent">The parent node object to which the line belongs.</param>
    /// <param name="start">The starting point of the line.</param>
    /// <param name="end">The ending point of the line.</param>
    /// <exception cref="PointInnerException">Line points are out of range.</exception>
    /// <exception cref="AnnotationInnerException">The specified pivot annotation object is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Line(PivotAnnotation parent, System.Windows.Point start, System.Windows.Point end) :
        base(parent, () => Enchart2dApi.relative_line_create_relative_line(
            parent.Handle,
            start.X,
            start.Y,
            end.X,
            end.Y
        )
    )
    {
        Type = ObjectType.Line;
    }

    /// <summary>
    /// Represents a line within the rendering engine.
    /// </summary>
    /// <param name="parent">The parent node object to which the line belongs.</param>
    /// <param name="handle">The handler of the line.</param>
    /// <param name="id">The identifier of the line.</param>
    internal Line(IParentNode parent, nint handle, ulong id)
        : base(parent, handle, id)
    {
        // Used when wrapping an existing native line; whether it is relative is taken from the
        // parent through IsChild, not from a separate flag.
        Type = ObjectType.Line;
    }

    /// <summary>
    /// Sets the start point of the line.
    /// </summary>
    /// <param name="start">The starting point of the line.</param>
    public void SetStart(System.Windows.Point start)
    {
        // IsChild selects the relative native API. Calling the absolute function on a relative
        // line's handle, or the reverse, would address the wrong native type, so every accessor
        // keeps this branch.
        if (IsChild)
        {
            Enchart2dApi.relative_line_set_start(Handle, start.X, start.Y);
        }
        else
        {
            Enchart2dApi.line_set_start(Handle, start.X, start.Y);
        }
    }

    /// <summary>
    /// Gets the start point of the line.
    /// </summary>
    /// <returns>The starting point of the line.</returns>
    public System.Windows.Point GetStart()
    {
        // Both values start at zero, so if the native call does not write them the result is the
        // origin.
        var (x, y) = (0.0, 0.0);
        if (IsChild)
        {
            Enchart2dApi.relative_line_get_start(Handle, ref x, ref y);
        }
        else
        {
            Enchart2dApi.line_get_start(Handle, ref x, ref y);
        }

        return new System.Windows.Point(x, y);
    }

    /// <summary>
    /// Sets the end point of the line.
    /// </summary>
    /// <param name="end">The ending point of the line.</param>
    public void SetEnd(System.Windows.Point end)
    {
        if (IsChild)
        {
            Enchart2dApi.relative_line_set_end(Handle, end.X, end.Y);
        }
        else
        {
            Enchart2dApi.line_set_end(Handle, end.X, end.Y);
        }
    }

    /// <summary>
    /// Gets the end point of the line.
    /// </summary>
    /// <returns>The ending point of the line.</returns>
    public System.Windows.Point GetEnd()
    {
        var (x, y) = (0.0, 0.0);
        if (IsChild)
        {
            Enchart2dApi.relative_line_get_end(Handle, ref x, ref y);
        }
        else
        {
            Enchart2dApi.line_get_end(Handle, ref x, ref y);
        }

        return new System.Windows.Point(x, y);
    }

    /// <summary>
    /// Sets the head end size of the line.
    /// </summary>
    /// <param name="width">The width of the head end to be set.</param>
    /// <param name="height">The height of the head end to be set.</param>
    public void SetHeadEnd(float width, float height)
    {
        if (IsChild)
        {
            // Head and tail sizes pass as float, not double, matching the native signature;
            // getters therefore read into float locals.
            Enchart2dApi.relative_line_set_head_end(Handle, width, height);
        }
        else
        {
            Enchart2dApi.line_set_head_end(Handle, width, height);
        }
    }

    /// <summary>
    /// Gets the head end size of the line.
    /// </summary>
    /// <returns>The width and height of the head end.</returns>
    public System.Windows.Point GetHeadEnd()
    {
        // The size is returned in a Point, with X as width and Y as height; it is not a position.
        var (width, height) = (0f, 0f);
        if (IsChild)
        {
            Enchart2dApi.relative_line_get_head_end(Handle, ref width, ref height);
        }
        else
        {
            Enchart2dApi.line_get_head_end(Handle, ref width, ref height);
        }

        return new System.Windows.Point(width, height);
    }

    /// <summary>
    /// Sets the tail end size of the line.
    /// </summary>
    /// <param name="width">The width of the tail end to be set.</param>
    /// <param name="height">The height of the tail end to be set.</param>
    public void SetTailEnd(float width, float height)
    {
        if (IsChild)
        {
            Enchart2dApi.relative_line_set_tail_end(Handle, width, height);
        }
        else
        {
            Enchart2dApi.line_set_tail_end(Handle, width, height);
        }
    }

    /// <summary>
    /// Gets the tail end size of the line.
    /// </summary>
    /// <returns>The width and height of the tail end.</returns>
    public System.Windows.Point GetTailEnd()
    {
        // As with the head end, X carries the width and Y the height.
        var (width, height) = (0f, 0f);
        if (IsChild)
        {
            Enchart2dApi.relative_line_get_tail_end(Handle, ref width, ref height);
        }
        else
        {
            Enchart2dApi.line_get_tail_end(Handle, ref width, ref height);
        }

        return new System.Windows.Point(width, height);
    }
}
