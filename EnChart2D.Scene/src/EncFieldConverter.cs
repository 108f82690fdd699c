using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace EnChart2D.Scene;

/// <summary>
/// Stores [EnState] field values and user data as JSON, and copies values through JSON.
/// </summary>
/// <remarks>
/// What it stores, by the declared type T of a field: T is stored when it is registered with
/// <see cref="Register{T}"/>; otherwise T must not be <see cref="object"/>, an interface or an
/// abstract class, and when T is an array its element type, and when T is generic each of its type
/// arguments, must be stored by this same rule. The members of T are not looked into. Any other T
/// is refused with <see cref="NotSupportedException"/> when saving or loading. A stored type goes
/// to System.Text.Json (public properties and fields, camelCase names); a registered type is stored
/// like user data, tagged with the type of the value it holds.
/// The analyzers' NodeRules.UnserializableTypeReason follows this rule.
/// </remarks>
public static class EncFieldConverter
{
    private static readonly object _gate = new();
    private static readonly HashSet<Type> _registered = new();

    /// <summary>Options are locked once used, so each registration swaps in a new copy.</summary>
    internal static JsonSerializerOptions Options { get; private set; } = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        IncludeFields = true,
    };

    /// <summary>
    /// Lets fields (and elements) declared as <typeparamref name="T"/> be stored, for a T the rule
    /// refuses (an interface, an abstract class, object): each value is saved with the name of its
    /// own type and rebuilt as that type. Any other T is refused: a value of exactly T would be
    /// saved through this same converter again.
    /// </summary>
    public static void Register<T>()
    {
        if (typeof(T) != typeof(object) && !typeof(T).IsInterface && !typeof(T).IsAbstract)
            throw new NotSupportedException(
                $"Cannot register '{typeof(T)}': only object, interfaces and abstract classes are " +
                "registered, since a value of exactly the registered type would be saved as itself " +
                "without end. Register the refused types it names instead.");
        lock (_gate)
        {
            if (!_registered.Add(typeof(T))) return;
            var options = new JsonSerializerOptions(Options);
            options.Converters.Add(new TaggedConverter<T>());
            Options = options;
        }
    }

    internal static JsonNode? Serialize(object? value, Type declaredType)
    {
        ThrowIfRefused(declaredType);
        return JsonSerializer.SerializeToNode(value, declaredType, Options);
    }

    internal static object? Deserialize(JsonNode? node, Type declaredType)
    {
        ThrowIfRefused(declaredType);
        return node?.Deserialize(declaredType, Options);
    }

    /// <summary>The value with the name of its own type, for values declared as object.</summary>
    internal static JsonNode SerializeTagged(object value)
    {
        var type = value.GetType();
        return new JsonObject
        {
            ["type"] = SceneNode.GetEncTypeName(type),
            ["value"] = Serialize(value, type),
        };
    }

    internal static object? DeserializeTagged(JsonNode node)
    {
        var name = node["type"]?.GetValue<string>()
            ?? throw new JsonException("A tagged value has no 'type'.");
        return Deserialize(node["value"], Type.GetType(name, throwOnError: true)!);
    }

    /// <summary>A deep copy made by storing the value as its own type and reading it back.</summary>
    internal static object Copy(object value)
    {
        var type = value.GetType();
        return Deserialize(Serialize(value, type), type)!;
    }

    private static void ThrowIfRefused(Type type)
    {
        if (RefusalReason(type) is { } why)
            throw new NotSupportedException(
                $"Cannot store '{type}': {why}. Use a concrete type or register the refused type " +
                "with EncFieldConverter.Register<T>().");
    }

    /// <summary>The storage rule in the remarks above; null when the type is stored.</summary>
    internal static string? RefusalReason(Type type)
    {
        lock (_gate)
            if (_registered.Contains(type)) return null;
        if (type == typeof(object)) return "object names no type to rebuild";
        if (type.IsInterface) return $"'{type.Name}' is an interface";
        if (type.IsAbstract) return $"'{type.Name}' is abstract";
        if (type.IsArray) return RefusalReason(type.GetElementType()!);
        if (type.IsGenericType)
            foreach (var arg in type.GetGenericArguments())
                if (RefusalReason(arg) is { } why) return why;
        return null;
    }

    private sealed class TaggedConverter<T> : JsonConverter<T>
    {
        public override T? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
            (T?)DeserializeTagged(JsonNode.Parse(ref reader)!);

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options) =>
            SerializeTagged(value!).WriteTo(writer, options);
    }
}
