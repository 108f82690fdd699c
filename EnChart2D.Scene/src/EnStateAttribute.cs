using System;

namespace EnChart2D.Scene;

/// <summary>
/// Marks a node field that holds scene state: it is saved by ToJson, copied to clones and mirrors,
/// and given a property by the source generator for a user's own partial node types.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class EnStateAttribute : Attribute
{
    /// <summary>
    /// Whether the generated property setter calls MarkDirty() when the value changes; when false
    /// it only assigns.
    /// </summary>
    public bool MarkDirty { get; set; } = true;
}
