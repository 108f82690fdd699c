using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace EnChart2D.Scene.Internal;

/// <summary>
/// Extension helpers on <see cref="List{T}"/> used during scene decoding.
/// </summary>
internal static class ListExtensions
{
    /// <summary>
    /// Returns <see langword="null"/> when the list is empty; returns the list itself
    /// when it contains at least one element.
    /// </summary>
    /// <typeparam name="T">Element type.</typeparam>
    /// <param name="list">List to inspect.</param>
    internal static List<T>? NullIfEmpty<T>(this List<T> list) =>
        list.Count == 0 ? null : list;
}
