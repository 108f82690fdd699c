/*
 * A container of chart objects that belongs to a map layer and exposes a native handle.
 */
using Enchart2dSharp.Layers;

namespace Enchart2dSharp.Objects.Core;

public interface IParentNode
{
    MapLayer Layer { get; }
    nint Handle { get; }
    void AddObject(Object obj);
    void RemoveObject(Object obj);
    void RemoveObjects(IEnumerable<Object> objs);
}
