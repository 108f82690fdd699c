/*
 * Parent node contract: exposes its map layer and adds or removes native resources one at a time
 * or in bulk.
 */
using Enchart2dSharp.Layers;
using System.Collections.Generic;

namespace Enchart2dSharp.Objects.Base
{
    public interface IEnParentNode
    {
        EnMapLayer Layer { get; }
        void Add(EnNativeResource obj);
        void Remove(EnNativeResource obj);
        void RemoveAll(System.Collections.Generic.IEnumerable<EnNativeResource> objs);
    }
}
