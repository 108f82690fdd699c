/*
 * Round-trips values through EncFieldConverter's JSON form and checks which declared types it
 * refuses. It also covers registering an interface and the tagged form used for user data.
 * Serialize and Deserialize are given a declared type, so whether a value is accepted depends on
 * that type. Register changes the converter's static state, which lasts for the rest of the test
 * process.
 */
using System.Text.Json.Nodes;
using Enchart2dSharp.Core.Structs;
using Enchart2dSharp.Defines;
using Xunit;

namespace EnChart2D.Scene.Tests;

public class EncFieldConverterTests
{
    /// <summary>
    /// One value for each kind of field type the nodes use: a number, a string, an enum, a class, a
    /// list of structs and a list of definitions holding a JsonObject.
    /// </summary>
    public static TheoryData<object, Type> NodeFieldValues => new()
    {
        { 12.5, typeof(double) },
        { "label", typeof(string) },
        { EnTextVerticalAlign.Center, typeof(EnTextVerticalAlign) },
        { new PaintDef { Fill = new EnColor(0.1f, 0.2f, 0.3f, 0.4f), StrokeWidth = 2.5 }, typeof(PaintDef) },
        { new List<LonLat> { new(129.1, 35.2), new(-70.5, 41) }, typeof(List<LonLat>) },
        { new List<NodeDef> { new() { Type = "DrawCircle", Props = new() { ["cx"] = 1.5f } } }, typeof(List<NodeDef>) },
    };

    [Theory]
    [MemberData(nameof(NodeFieldValues))]
    public void Field_types_of_the_nodes_round_trip(object value, Type type)
    {
        var json = EncFieldConverter.Serialize(value, type)!.ToJsonString();

        var back = EncFieldConverter.Deserialize(JsonNode.Parse(json), type);

        Assert.IsType(type, back);
        // Comparing JSON text instead of the objects needs no equality on PaintDef or NodeDef;
        // serializing the result again must give identical text.
        Assert.Equal(json, EncFieldConverter.Serialize(back, type)!.ToJsonString());
    }

    [Theory]
    [InlineData(typeof(object))]
    [InlineData(typeof(IComparable))]
    [InlineData(typeof(Stream))]
    [InlineData(typeof(List<object>))]
    [InlineData(typeof(IComparable[]))]
    public void Unregistered_object_interface_and_abstract_types_are_refused(Type type)
    {
        // Refusal depends on the declared type alone, so a null value is refused too.
        Assert.Throws<NotSupportedException>(() => EncFieldConverter.Serialize(null, type));
        Assert.Throws<NotSupportedException>(() => EncFieldConverter.Deserialize(JsonNode.Parse("{}"), type));
    }

    public interface IShape { }
    public sealed class Square : IShape { public double Side { get; set; } }

    [Fact]
    public void A_registered_interface_is_stored_as_the_type_of_its_value()
    {
        var shapes = new List<IShape> { new Square { Side = 3 } };
        // Before Register, a list of an unregistered interface type is refused.
        Assert.Throws<NotSupportedException>(() => EncFieldConverter.Serialize(shapes, typeof(List<IShape>)));

        EncFieldConverter.Register<IShape>();
        // After Register, the Square is written with enough type information that Deserialize can
        // rebuild a Square from a list declared as List<IShape>.
        var json = EncFieldConverter.Serialize(shapes, typeof(List<IShape>))!.ToJsonString();
        var back = (List<IShape>)EncFieldConverter.Deserialize(JsonNode.Parse(json), typeof(List<IShape>))!;

        Assert.Equal(3, Assert.IsType<Square>(Assert.Single(back)).Side);
    }

    [Fact]
    public void A_concrete_type_is_refused_by_Register_and_still_saved_as_itself()
    {
        Assert.Throws<NotSupportedException>(() => EncFieldConverter.Register<Square>());

        var json = EncFieldConverter.Serialize(new Square { Side = 2 }, typeof(Square))!.ToJsonString();

        // Property names are written in camelCase: Side is written as "side".
        Assert.Equal("{\"side\":2}", json);
    }

    [Theory]
    [InlineData(42)]
    [InlineData(EnTextAlign.End)]
    public void User_data_comes_back_as_its_own_type(object userData)
    {
        // The tagged form carries the value's type, so DeserializeTagged needs no declared type;
        // 42 comes back as an int and End as an EnTextAlign.
        var tagged = JsonNode.Parse(EncFieldConverter.SerializeTagged(userData).ToJsonString())!;

        var back = EncFieldConverter.DeserializeTagged(tagged);

        Assert.IsType(userData.GetType(), back);
        Assert.Equal(userData, back);
    }
}
