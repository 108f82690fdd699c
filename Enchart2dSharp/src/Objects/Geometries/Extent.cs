using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Core;
using Enchart2dSharp.Utils;
using System.Windows;
using Enchart2dSharp.Defines;

// ReSharper disable once CheckNamespace
namespace Enchart2dSharp.Objects.Geometries;

/// <summary>
/// Represents an extent of a geometry.
/// </summary>
public class Extent : Geometry
{
    /// <summary>
    /// Initializes a new extent within the specified <paramref name="layer"/>.
    /// </summary>
    /// <param name="layer">The layer to which the extent belongs.</param>
    /// <param name="minX">The minimum x-coordinate of the extent.</param>
    /// <param name="maxX">The maximum x-coordinate of the extent.</param>
    /// <param name="minY">The minimum y-coordinate of the extent.</param>
    /// <param name="maxY">The maximum y-coordinate of the extent.</param>
    /// <exception cref="PointInnerException">Extent points are out of range.</exception>
    /// <exception cref="MapLayerInnerException">The specified map layer is null.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Extent(MapLayer layer, double minX, double maxX, double minY, double maxY) :
        base(layer, () =>
            Enchart2dApi.extent_create_extent(
                layer.Handle,
                minX,
                maxX,
                minY,
                maxY
            )
        )
    {
        // The base constructor has already run the native create call by the time this line runs,
        // so Type is set only after a native handle exists.
        Type = ObjectType.Extent;
    }

    /// <summary>
    /// Represents an extent of a geometry.
    /// </summary>
    /// <param name="parent">The parent node object to which the extent belongs.</param>
    /// <param name="handle">The handler of the extent.</param>
    /// <param name="id">The identifier of the extent.</param>
    internal Extent(IParentNode parent, nint handle, ulong id)
        : base(parent, handle, id)
    {
        // This constructor wraps a handle that already exists natively and issues no create call;
        // Type is still set so wrapped and newly created extents look the same to callers.
        Type = ObjectType.Extent;
    }
    
    /// <summary>
    /// Gets the minimum x-coordinate of the extent.
    /// </summary>
    /// <returns>The minimum x-coordinate value of the extent.</returns>
    public double GetMinX()
    {
        // Each getter reads the native object on every call rather than caching, so a value
        // changed natively is seen at once.
        return Enchart2dApi.extent_get_min_x(Handle);
    }

    /// <summary>
    /// Gets the maximum x-coordinate of the extent.
    /// </summary>
    /// <returns>The maximum x-coordinate value of the extent.</returns>
    public double GetMaxX()
    {
        return Enchart2dApi.extent_get_max_x(Handle);
    }

    /// <summary>
    /// Gets the minimum y-coordinate of the extent.
    /// </summary>
    /// <returns>The minimum y-coordinate value of the extent.</returns>
    public double GetMinY()
    {
        return Enchart2dApi.extent_get_min_y(Handle);
    }

    /// <summary>
    /// Gets the maximum y-coordinate of the extent.
    /// </summary>
    /// <returns>The maximum y-coordinate value of the extent.</returns>
    public double GetMaxY()
    {
        return Enchart2dApi.extent_get_max_y(Handle);
    }

}
