using System.Collections.Concurrent;
using System.Reflection;

namespace EnChart2D.Scene;

/// <summary>
/// Options of a scene node type. A type without it is mirrored.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public sealed class EnNodeAttribute : Attribute
{
    private static readonly ConcurrentDictionary<Type, bool> _mirroredCache = new();

    /// <summary>
    /// Whether nodes of this type are copied to a <see cref="MirroredLayerGraph"/>; a node that is
    /// not mirrored keeps its whole subtree out of the mirror.
    /// </summary>
    public bool Mirrored { get; set; } = true;

    internal static bool IsMirrored(Type type) => _mirroredCache.GetOrAdd(type,
        static t => t.GetCustomAttribute<EnNodeAttribute>(inherit: true)?.Mirrored ?? true);
}
