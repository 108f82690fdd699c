/*
 * Marker attribute with no members that can only be applied to properties.
 */
using System;

namespace EnChart2D.Scene;

[AttributeUsage(AttributeTargets.Property)]
public sealed class EncPropertyAttribute : Attribute
{
}
