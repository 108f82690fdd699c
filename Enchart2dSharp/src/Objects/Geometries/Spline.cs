using Enchart2dSharp.Defines;
using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;
using Enchart2dSharp.Utils;
using System.Windows;

// ReSharper disable once CheckNamespace
namespace Enchart2dSharp.Objects.Geometries;

/// <summary>
/// Represents a spline shape in the rendering engine.
/// </summary>
/// <remarks>
/// Splines can be created with geographic coordinates (lon/lat) or relative to a parent
/// pivot.
/// </remarks>
public class Spline : Geometry
{
    /// <summary>
    /// Initializes a new spline within the specified <paramref name="layer"/>.
    /// </summary>
    /// <param name="layer">The layer to which the spline belongs.</param>
    /// <param name="path">The list of points defining the spline curve.</param>
    /// <exception cref="PointInnerException">The list of points is null.</exception>
    /// <exception cref="AreaParameterException">The length of the list of points is too short.</exception>
    /// <exception cref="MapLayerInnerException">The specified map layer is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Spline(MapLayer layer, List<System.Windows.Point> path) :
        base(layer, () => {
                // The path is flattened to x,y pairs: 5 points give count 10 doubles.
                var count = path.Count * 2;
                using var pooledArray = new PooledArray<double>(count);
                Util.ConvertTo2NArr(path, pooledArray.Array);
                return Enchart2dApi.spline_create_spline(
                    layer.Handle,
                    pooledArray.Array,
                    count
                );
            }
        )
    {
        Type = ObjectType.Spline;
    }

    /// <summary>
    /// Represents a spline relative to a parent pivot.
    /// </summary>
    /// <param name="parent">The parent node object to which the spline belongs.</param>
    /// <param name="path">The list of points defining the spline curve.</param>
    /// <exception cref="PointInnerException">The list of points is null.</exception>
    /// <exception cref="AreaParameterException">The length of the list of points is too short.</exception>
    /// <exception cref="PivotInnerException">The specified pivot object is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Spline(Pivot parent, List<System.Windows.Point> path) :
        base(parent, () => {
            // Relative splines pass the same flattened layout, read relative to the parent.
            var count = path.Count * 2;
            using var pooledArray = new PooledArray<double>(count);
            
            Util.ConvertTo2NArr(path, pooledArray.Array);
            
            return Enchart2dApi.relative_spline_create_relative_spline(
                parent.Handle,
                pooledArray.Array,
                count
            );
        }
    )
    {
        Type = ObjectType.Spline;
    }

    /// <summary>
    /// Represents a spline relative to a parent pivot annotation.
    /// </summary>
    /// <param name="parent">The parent node object to which the spline belongs.</param>
    /// <param name="path">The list of points defining the spline curve.</param>
    /// <exception cref="PointInnerException">The list of points is null.</exception>
    /// <exception cref="AreaParameterException">The length of the list of points is too short.</exception>
    /// <exception cref="AnnotationInnerException">The specified pivot annotation object is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Spline(PivotAnnotation parent, List<System.Windows.Point> path) :
        base(parent, () => {
            var count = path.Count * 2;
            using var pooledArray = new PooledArray<double>(count);
            
            Util.ConvertTo2NArr(path, pooledArray.Array);

            return Enchart2dApi.relative_spline_create_relative_spline(
                parent.Handle,
                pooledArray.Array,
                count
            );
        }
    )
    {
        Type = ObjectType.Spline;
    }

    /// <summary>
    /// Represents a spline geometry without annotation object.
    /// </summary>
    /// <param name="parent">The parent object to which the spline geometry belongs.</param>
    /// <param name="handle">The handler of the spline geometry.</param>
    /// <param name="id">The identifier of the spline geometry.</param>
    internal Spline(IParentNode parent, nint handle, ulong id)
        : base(parent, handle, id)
    {
        Type = ObjectType.Spline;
    }

    /// <summary>
    /// Sets a spline that is composed of specified points.
    /// </summary>
    /// <param name="path">The list of points forming the spline.</param>
    /// <exception cref="PointInnerException">The list of points is null.</exception>
    /// <exception cref="AreaParameterException">The length of the list of points is too short.</exception>
    public void SetPoints(List<System.Windows.Point> path)
    {
        // The length passed natively is in doubles, twice the point count.
        var arrayLen = path.Count * 2;
        using var pooledArray = new PooledArray<double>(arrayLen);
        Util.ConvertTo2NArr(path, pooledArray.Array);
        if (IsChild)
        {
            Enchart2dApi.relative_spline_set_points(Handle, pooledArray.Array, arrayLen);
        }
        else
        {
            Enchart2dApi.spline_set_points(Handle, pooledArray.Array, arrayLen);
        }
    }

    /// <summary>
    /// Gets points forming of spline geometry.
    /// </summary>
    public List<System.Windows.Point> GetPoints()
    {
        var count = 0;
        if (IsChild)
        {
            // The native count is in points; the pooled buffer needs twice that.
            count = Enchart2dApi.relative_spline_get_points_count(Handle);
        }
        else
        {
            count = Enchart2dApi.spline_get_points_count(Handle);
        }

        using var nArray = new PooledArray<double>(count * 2);
        if (IsChild)
        {
            Enchart2dApi.relative_spline_get_points(Handle, nArray.Array);
            // Points are copied into a new list before the pooled buffer is returned at method
            // exit.
            return Util.ConvertToPointList(nArray.Array, count);
        }

        Enchart2dApi.spline_get_points(Handle, nArray.Array);
        return Util.ConvertToPointList(nArray.Array, count);
    }
}
