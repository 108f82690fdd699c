using System;

namespace EnChart2D.Scene;

/// <summary>
/// Marks a node field that holds scene state; the attribute carries no data of its own.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class EncFieldAttribute : Attribute
{
}
