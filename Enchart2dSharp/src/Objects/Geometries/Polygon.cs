using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;
using Enchart2dSharp.Utils;
using System.Windows;

// ReSharper disable once CheckNamespace
namespace Enchart2dSharp.Objects.Geometries;

/// <summary>
/// Represents a polygon shape in the rendering engine.
/// </summary>
/// <remarks>
/// Polygons can be created with geographic coordinates (lon/lat) or relative to a parent
/// pivot.
/// </remarks>
public class Polygon : Geometry
{
    /// <summary>
    /// Initializes a new polygon within the specified <paramref name="layer"/>.
    /// </summary>
    /// <param name="layer">The layer to which the polygon belongs.</param>
    /// <param name="shell">The list of points defining the outer boundary of the polygon.</param>
    /// <exception cref="PointInnerException">Polygon points are out of range.</exception>
    /// <exception cref="AreaParameterException">Polygon shape is invalid.</exception>
    /// <exception cref="MapLayerInnerException">The specified map layer is null.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Polygon(MapLayer layer, List<System.Windows.Point> shell) : 
        base(layer, () =>
            {
                // Points are flattened to x,y pairs, so the count sent natively is in doubles: 3
                // points give count 6.
                var count = shell.Count * 2;
                using var pooledArray = new PooledArray<double>(count);
            
                Util.ConvertTo2NArr(shell, pooledArray.Array);
            
                // The two empty arrays and trailing zero pass no holes, so only the outer shell is
                // created.
                return Enchart2dApi.polygon_create_polygon(
                    layer.Handle,
                    pooledArray.Array,
                    count,
                    Array.Empty<double>(),
                    Array.Empty<int>(),
                    0
                );
            }
        )
    {
        Type = ObjectType.Polygon;
    }

    /// <summary>
    /// Represents a polygon relative to a parent pivot.
    /// </summary>
    /// <param name="parent">The parent node object to which the polygon belongs.</param>
    /// <param name="shell">The list of points defining the outer boundary of the polygon.</param>
    /// <exception cref="PointInnerException">Polygon points are out of range.</exception>
    /// <exception cref="AreaParameterException">Polygon shape is invalid.</exception>
    /// <exception cref="PivotInnerException">The specified pivot object is null.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Polygon(Pivot parent, List<System.Windows.Point> shell) :
        base(parent, () => {
            // Relative polygons take only the flattened shell; the relative API has no hole
            // arguments.
            var count = shell.Count * 2;
            using var pooledArray = new PooledArray<double>(count);
            
            Util.ConvertTo2NArr(shell, pooledArray.Array);
            
            return Enchart2dApi.relative_polygon_create_relative_polygon(
                parent.Handle,
                pooledArray.Array,
                count
            );
        }
    )
    {
        Type = ObjectType.Polygon;
    }
    
    /// <summary>
    /// Represents a polygon relative to a parent pivot annotation.
    /// </summary>
    /// <param name="parent">The parent node object to which the polygon belongs.</param>
    /// <param name="shell">The list of points defining the outer boundary of the polygon.</param>
    /// <exception cref="PointInnerException">Polygon points are out of range.</exception>
    /// <exception cref="AreaParameterException">Polygon shape is invalid.</exception>
    /// <exception cref="AnnotationInnerException">The specified pivot annotation object is null.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Polygon(PivotAnnotation parent, List<System.Windows.Point> shell) :
        base(parent, () => {
            var count = shell.Count * 2;
            using var pooledArray = new PooledArray<double>(count);
            
            Util.ConvertTo2NArr(shell, pooledArray.Array);
            
            return Enchart2dApi.relative_polygon_create_relative_polygon(
                parent.Handle,
                pooledArray.Array,
                count
            );
        }
    )
    {
        Type = ObjectType.Polygon;
    }

    /// <summary>
    /// Represents a polygon geometry without annotation object.
    /// </summary>
    /// <param name="parent">The parent node object to which the polygon belongs.</param>
    /// <param name="handle">The handler of the Polygon.</param>
    /// <param name="id">The identifier of the Polygon.</param>
    internal Polygon(IParentNode parent, nint handle, ulong id)
        : base(parent, handle, id)
    {
        Type = ObjectType.Polygon;
    }

    /// <summary>
    /// Sets a polygon with specified points.
    /// </summary>
    /// <param name="shell">The list of points defining the outer boundary of the polygon.</param>
    /// <exception cref="PointInnerException">Polygon points are out of range.</exception>
    /// <exception cref="AreaParameterException">Polygon shape is invalid.</exception>
    public void SetPolygon(List<System.Windows.Point> shell)
    {
        // The length passed is the number of doubles, twice the point count.
        var arrayLen = shell.Count * 2;
        
        using var pooledArray = new PooledArray<double>(arrayLen);
        
        Util.ConvertTo2NArr(shell, pooledArray.Array);
        
        if (IsChild)
        {
            Enchart2dApi.relative_polygon_set_polygon(Handle, pooledArray.Array, arrayLen);
        }
        else
        {
            // Setting a layer polygon passes empty hole arrays, so any holes are replaced by a
            // shell alone.
            Enchart2dApi.polygon_set_polygon(
                Handle, 
                pooledArray.Array, 
                arrayLen, 
                [], [], 0
                );
        }
    }

    /// <summary>
    /// Gets a polygon consisting of line string.
    /// </summary>
    /// <returns>A list of points that define a polygon.</returns>
    public List<System.Windows.Point> GetPolygon()
    {
        var count = 0;
        if (IsChild)
        {
            // The native count is in points; the buffer below is twice that, one slot per
            // coordinate.
            count = Enchart2dApi.relative_polygon_get_points_count(Handle);
        }
        else
        {
            count = Enchart2dApi.polygon_get_polygon_count(Handle);
        }

        // The pooled buffer is returned when the method exits, so points are copied into a new
        // list before that.
        using var points = new PooledArray<double>(count * 2);
        if (IsChild)
        {
            Enchart2dApi.relative_polygon_get_points(Handle, points.Array);
            return Util.ConvertToPointList(points.Array, count);
        }

        Enchart2dApi.polygon_get_polygon(Handle, points.Array);
        return Util.ConvertToPointList(points.Array, count);
    }
}
