using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Reflection;

namespace EnChart2D.Scene.Internal;

/// <summary>
/// Copies a node's state fields from one node into another, for one concrete type.
///
/// <para>
/// Each copy is a compiled, cached assignment block built from an expression tree once per type:
/// every field is a direct load and store, with no reflection at copy time.
/// </para>
/// </summary>
internal static class NodeStateCopier
{
    private static readonly ConcurrentDictionary<Type, Action<SceneNode, SceneNode>> _cache = new();

    /// <summary>
    /// Copy action for instances of <paramref name="type"/>, built once per concrete type.
    /// Fields of immutable value types are assigned directly; everything else goes through
    /// <see cref="Copy"/>.
    /// </summary>
    public static Action<SceneNode, SceneNode> For(Type type) =>
        _cache.GetOrAdd(type, Build);

    private static Action<SceneNode, SceneNode> Build(Type type)
    {
        var src = Expression.Parameter(typeof(SceneNode), "src");
        var dst = Expression.Parameter(typeof(SceneNode), "dst");

        // Typed locals cast src and dst once; a node of another type makes the Convert throw
        // InvalidCastException before any field is written.
        var s = Expression.Variable(type, "s");
        var d = Expression.Variable(type, "d");

        var body = new List<Expression>
        {
            Expression.Assign(
                s,
                Expression.Convert(src, type)),
            Expression.Assign(
                d,
                Expression.Convert(dst, type)),
        };

        foreach (var f in SceneNode.GetEnStateFields(type))
        {
            Expression value = Expression.Field(s, f);
            // Immutable value types are assigned as-is. Reference types and mutable structs go
            // through Copy, which shares immutable values and clones the rest, so dst does not
            // alias src.
            if (!f.FieldType.IsValueType || !IsImmutable(f.FieldType))
            {
                // The FieldInfo is baked in as a constant so a failed copy can name the field
                // without any reflection at copy time.
                value = Expression.Convert(
                    Expression.Call(CopyMethod, Expression.Convert(value, typeof(object)), Expression.Constant(f, typeof(FieldInfo))),
                    f.FieldType);
            }
            body.Add(Expression.Assign(Expression.Field(d, f), value));
        }

        return Expression.Lambda<Action<SceneNode, SceneNode>>(
            Expression.Block(new[] { s, d }, body),
            src, dst).Compile();
    }

    /// <summary>
    /// Returns a JSON clone of <paramref name="value"/> for a deep copy, or
    /// <paramref name="value"/> itself when it is immutable and sharing is safe.
    /// </summary>
    private static object? Copy(object? value, FieldInfo field)
    {
        // Null and immutable runtime values are shared, so a field declared as object holding a
        // string costs no clone.
        if (value == null || IsImmutable(value.GetType()))
            return value;
        try
        {
            return EncFieldConverter.Copy(value);
        }
        catch (Exception ex)
        {
            // The original exception is kept as the inner exception; the message names the field
            // and runtime type to register a converter for.
            throw new NotSupportedException(
                $"Cannot copy [EnState] field '{field.DeclaringType?.Name}.{field.Name}' of type " +
                $"'{value.GetType()}'. It can change, so mirrors and clones get their own instance " +
                "through JSON instead of sharing the source's. If the type does not round-trip " +
                "through System.Text.Json, register a converter with EncFieldConverter.Register<" +
                $"{value.GetType().Name}>().", ex);
        }
    }

    // Whether instances of this type can never change, so sharing them is safe. Cached per type.
    internal static bool IsImmutable(Type type) =>
        _immutable.GetOrAdd(type, static t => Check(t, new HashSet<Type>()));

    private static bool Check(Type t, HashSet<Type> visiting)
    {
        // Delegates count as immutable, so copied handlers are shared with the source rather than
        // cloned.
        if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Delegate).IsAssignableFrom(t))
            return true;
        // Arrays can be written element by element, interfaces and abstract types say nothing
        // about the fields of the runtime type, and pointers are out.
        if (t.IsArray || t.IsPointer || t.IsInterface || t.IsAbstract)
            return false;
        // A type already being checked is assumed immutable here; its other fields decide.
        if (!visiting.Add(t))
            return true;
        // Base-class fields are walked too, because DeclaredOnly lists only the fields of each
        // level.
        for (var c = t; c != null && c != typeof(object); c = c.BaseType)
        {
            foreach (var f in c.GetFields(BindingFlags.Public | BindingFlags.NonPublic
                                         | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // A class with any writable field is mutable. A struct is copied by value, so
                // only what its fields hold matters.
                if (!t.IsValueType && !f.IsInitOnly)
                    return false;
                // An unsealed reference type may hold a mutable subclass.
                if (!f.FieldType.IsValueType && !f.FieldType.IsSealed)
                    return false;
                // A failing nested field makes the whole type mutable, and the result is cached
                // for the outer type.
                if (!Check(f.FieldType, visiting))
                    return false;
            }
        }
        return true;
    }

    private static readonly ConcurrentDictionary<Type, bool> _immutable = new();

    private static readonly MethodInfo CopyMethod = typeof(NodeStateCopier)
        .GetMethod(nameof(Copy), BindingFlags.Static | BindingFlags.NonPublic)!;
}
