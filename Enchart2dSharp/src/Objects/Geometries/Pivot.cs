using Enchart2dSharp.Layers;
using Enchart2dSharp.Objects.Annotations;
using Enchart2dSharp.Objects.Core;
using System.Windows;
using Enchart2dSharp.Defines;

// ReSharper disable once CheckNamespace
namespace Enchart2dSharp.Objects.Geometries;

/// <summary>
/// Represents a pivot shape in the rendering engine.
/// </summary>
/// <remarks>
/// Pivots are reference points that can contain child objects at relative offsets.
/// </remarks>
public class Pivot : Geometry, IParentNode
{
    /// <inheritdoc />
    public IList<Core.Object> ObjectList => _objects.ToList();

    /// <summary>
    /// Tracks children added through AddObject; ObjectList hands out a copy so callers cannot
    /// change this list directly.
    /// </summary>
    private List<Core.Object> _objects = new();

    /// <summary>
    /// Initializes a new pivot within the specified <paramref name="layer"/>.
    /// </summary>
    /// <param name="layer">The layer to which the pivot belongs.</param>
    /// <param name="clon">The longitude of the pivot.</param>
    /// <param name="clat">The latitude of the pivot.</param>
    /// <exception cref="PointInnerException">The map layer does not contain a geographic coordinate system.</exception>
    /// <exception cref="MapLayerInnerException">The specified map layer is null.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Pivot(MapLayer layer, double clon, double clat) :
        base(layer, () =>
            Enchart2dApi.pivot_create_pivot(
                layer.Handle,
                clon,
                clat
            )
        )
    {
        // A layer pivot is placed by lon/lat; nested pivots are placed by bearing and distance
        // from their parent.
        Type = ObjectType.Pivot;
    }

    /// <summary>
    /// Initializes a new pivot within the specified <paramref name="parent"/> pivot.
    /// </summary>
    /// <param name="parent">The parent node object to which the pivot belongs.</param>
    /// <param name="bearing">The bearing angle from the parent node to this pivot.</param>
    /// <param name="distance">The distance from the parent node to this pivot.</param>
    /// <exception cref="MathException">Pivot angle is out of range.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Pivot(Pivot parent, double bearing, double distance) :
        base(parent, () =>
            Enchart2dApi.relative_pivot_create_relative_pivot(
                parent.Handle,
                bearing,
                distance
            )
        )
    {
        Type = ObjectType.Pivot;
    }

    /// <summary>
    /// Initializes a new pivot within the specified <paramref name="parent"/> pivot annotation.
    /// </summary>
    /// <param name="parent">The parent node object to which the pivot belongs.</param>
    /// <param name="bearing">The bearing angle from the parent node to this pivot.</param>
    /// <param name="distance">The distance from the parent node to this pivot.</param>
    /// <exception cref="MathException">Pivot angle is out of range.</exception>
    /// <exception cref="LoadLibraryException">Fail to load the dynamic link library.</exception>
    /// <exception cref="LogParameterException">Invalid log level.</exception>
    /// <exception cref="ArgumentNullException">Failed to get the system resource manager.</exception>
    /// <exception cref="LicenseAuthenticationException">Failed to load the system resource or license expired.</exception>
    /// <exception cref="LicenseOperationException">SDK function invocation failed.</exception>
    /// <exception cref="MemoryException">Memory allocation failed.</exception>
    /// <exception cref="FreeTypeException">Failed to initialize the font library.</exception>
    public Pivot(PivotAnnotation parent, double bearing, double distance) :
        base(parent, () =>
            Enchart2dApi.relative_pivot_create_relative_pivot(
                parent.Handle,
                bearing,
                distance
            )
        )
    {
        Type = ObjectType.Pivot;
    }

    /// <summary>
    /// Creates a new instance of the Pivot class.
    /// </summary>
    /// <param name="parent">The parent node object to which the pivot belongs.</param>
    /// <param name="handle">The handler of the pivot.</param>
    /// <param name="id">The identifier of the pivot.</param>
    internal Pivot(IParentNode parent, nint handle, ulong id)
        : base(parent, handle, id)
    {
        // When wrapping an existing native pivot, each native child is rebuilt as a managed object
        // with this pivot as parent, so the managed tree matches the native one. This runs before
        // Type is set.
        foreach (var childInfo in GetChildren())
        {
            Core.Object.CreateFromNative(this, childInfo);
        }

        Type = ObjectType.Pivot;
    }

    /// <summary>
    /// Sets the center of the pivot.
    /// </summary>
    /// <param name="x">The x-coordinate value of the center of the pivot.</param>
    /// <param name="y">The y-coordinate value of the center of the pivot.</param>
    public void SetCenter(double x, double y)
    {
        if (IsChild)
        {
            // A child pivot stores an offset from its parent, while a top-level pivot stores a
            // coordinate, so SetCenter means different things by position.
            Enchart2dApi.relative_pivot_set_offset(Handle, x, y);
        }
        else
        {
            Enchart2dApi.pivot_set_coordinate(Handle, x, y);
        }
    }

    /// <summary>
    /// Gets the center of the pivot.
    /// </summary>
    /// <returns>The center point of the pivot.</returns>
    public System.Windows.Point GetCenter()
    {
        var (x, y) = (0.0, 0.0);
        if (IsChild)
        {
            Enchart2dApi.relative_pivot_get_offset(Handle, ref x, ref y);
        }
        else
        {
            Enchart2dApi.pivot_get_coordinate(Handle, ref x, ref y);
        }

        return new System.Windows.Point(x, y);
    }

    /// <summary>
    /// Adds an Object to pivot.
    /// </summary>
    /// <param name="obj">Child object to add.</param>
    public void AddObject(Core.Object obj)
    {
        // Duplicates are ignored, so adding the same object twice keeps one entry. Adding only
        // records the object here and makes no native call.
        if(_objects.Contains(obj))
            return;

        _objects.Add(obj);
    }

    /// <summary>
    /// Removes a specified Object from the pivot.
    /// </summary>
    /// <param name="obj">The child object to remove.</param>
    public void RemoveObject(Core.Object obj)
    {
        if (!_objects.Contains(obj))
            return;

        // The native child is detached before the managed entry is dropped and the object reset;
        // objects not in the list are skipped without a native call.
        Enchart2dApi.object_remove_child_object(Handle, obj.Handle);
        _objects.Remove(obj);
        obj.Reset();
    }

    /// <summary>
    /// Removes a collection of child objects from the pivot.
    /// </summary>
    /// <param name="objs">A collection of child objects to be removed from the pivot.</param>
    public void RemoveObjects(IEnumerable<Core.Object> objs)
    {
        // Each object goes through RemoveObject, so objects not held by this pivot are skipped one
        // by one.
        foreach (var obj in objs)
        {
            RemoveObject(obj);
        }
    }

    /// <summary>
    /// Releases all resources used by the Pivot object.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        // A copy is iterated because disposing a child may change this list; the pivot's own
        // native object is released first.
        _objects.ToList().ForEach(x => x.Dispose());
        _objects.Clear();
    }
}
