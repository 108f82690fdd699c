using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;
using Enchart2dSharp.Utils;
using System.Windows;

// ReSharper disable once CheckNamespace
namespace Enchart2dSharp.Objects.Geometries;

/// <summary>
/// Represents a Polyline geometry in the rendering engine.
/// </summary>
/// <remarks>
/// Polylines can be created with geographic coordinates (lon/lat) or relative to a parent
/// pivot. Supports dynamic point lists for multi-segment line shapes.
/// </remarks>
public class Polyline : Geometry
{
    /// <summary>
    /// Initializes a new polyline within the specified <paramref name="layer"/>.
    /// </summary>
    /// <param name="layer">The layer to which the polyline belongs.</param>
    /// <param name="path">The list of points forming the polyline.</param>
    /// <exception cref="PointInnerException">The list of points is null.</exception>
    /// <exception cref="AreaParameterException">The length of the list of points is too short.</exception>
    /// <exception cref="MapLayerInnerException">The specified map layer is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Polyline(MapLayer layer, List<System.Windows.Point> path) : 
        base(layer, () => {
                // The flattened array holds x,y pairs: 4 points give count 8, the number passed
                // natively.
                var count = path.Count * 2;
                using var pooledArray = new PooledArray<double>(count);
            
                Util.ConvertTo2NArr(path, pooledArray.Array);
            
                return Enchart2dApi.polyline_create_polyline(
                    layer.Handle,
                    pooledArray.Array,
                    count
                );
            }
        )
    {
        Type = ObjectType.Polyline;
    }

    /// <summary>
    /// Represents a Polyline geometry relative to a parent pivot.
    /// </summary>
    /// <param name="parent">The parent node object to which the polyline belongs.</param>
    /// <param name="path">The list of points forming the polyline.</param>
    /// <exception cref="PointInnerException">The list of points is null.</exception>
    /// <exception cref="AreaParameterException">The length of the list of points is too short.</exception>
    /// <exception cref="PivotInnerException">The specified pivot object is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Polyline(Pivot parent, List<System.Windows.Point> path) :
        base(parent, () =>
        {
            // Relative polylines flatten their path the same way; the values are read relative to
            // the parent.
            var count = path.Count * 2;
            using var pooledArray = new PooledArray<double>(count);
            
            Util.ConvertTo2NArr(path, pooledArray.Array);
            
            return Enchart2dApi.relative_polyline_create_relative_polyline(
                parent.Handle,
                pooledArray.Array,
                count
            );
        }
    )
    {
        Type = ObjectType.Polyline;
    }
    
    /// <summary>
    /// Represents a Polyline geometry relative to a parent pivot annotation.
    /// </summary>
    /// <param name="parent">The parent node object to which the polyline belongs.</param>
    /// <param name="path">The list of points forming the polyline.</param>
    /// <exception cref="PointInnerException">The list of points is null.</exception>
    /// <exception cref="AreaParameterException">The length of the list of points is too short.</exception>
    /// <exception cref="AnnotationInnerException">The specified pivot annotation object is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Polyline(PivotAnnotation parent, List<System.Windows.Point> path) :
        base(parent, () =>
        {
            var count = path.Count * 2;
            using var pooledArray = new PooledArray<double>(count);

            Util.ConvertTo2NArr(path, pooledArray.Array);
            
            return Enchart2dApi.relative_polyline_create_relative_polyline(
                parent.Handle,
                pooledArray.Array,
                count
            );
        }
    )
    {
        Type = ObjectType.Polyline;
    }

    /// <summary>
    /// Represents a polyline geometry without annotation object.
    /// </summary>
    /// <param name="parent">The parent object to which the polyline geometry belongs.</param>
    /// <param name="handle">The handler of the polyline geometry.</param>
    /// <param name="id">The identifier of the polyline geometry.</param>
    internal Polyline(IParentNode parent, nint handle, ulong id)
        : base(parent, handle, id)
    {
        Type = ObjectType.Polyline;
    }

    /// <summary>
    /// Sets a polyline that is composed of specified points.
    /// </summary>
    /// <param name="path">The list of points forming the polyline.</param>
    /// <exception cref="PointInnerException">The list of points is null.</exception>
    /// <exception cref="AreaParameterException">The length of the list of points is too short.</exception>
    public void SetLine(List<System.Windows.Point> path)
    {
        // The length is counted in doubles, twice the number of points.
        var arrayLen = path.Count * 2;
        using var pooledArray = new PooledArray<double>(arrayLen);
        Util.ConvertTo2NArr(path, pooledArray.Array);
        if (IsChild)
        {
            Enchart2dApi.relative_polyline_set_points(Handle, pooledArray.Array, arrayLen);
        }
        else
        {
            Enchart2dApi.polyline_set_line_string(Handle, pooledArray.Array, arrayLen);
        }
    }
    
    /// <summary>
    /// Gets a polyline consisting of line string.
    /// </summary>
    /// <returns>A list of points that define a polyline.</returns>
    public List<System.Windows.Point> GetLine()
    {
        var count = 0;
        if (IsChild)
        {
            // The native count is in points, and the buffer holds twice that many doubles.
            count = Enchart2dApi.relative_polyline_get_points_count(Handle);
        }
        else
        {
            count = Enchart2dApi.polyline_get_line_string_count(Handle);
        }

        using var nArray = new PooledArray<double>(count * 2);
        if (IsChild)
        {
            Enchart2dApi.relative_polyline_get_points(Handle, nArray.Array);
            // The list is built before the pooled buffer is released at method exit.
            return Util.ConvertToPointList(nArray.Array, count);
        }
        
        Enchart2dApi.polyline_get_line_string(Handle, nArray.Array);
        return Util.ConvertToPointList(nArray.Array, count);
    }
}
