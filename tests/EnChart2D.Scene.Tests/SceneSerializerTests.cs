/*
 * Round-trips a LayerDef tree through SceneSerializer's JSON text and checks that a JSON null
 * document is refused. Node types are assembly-qualified type names, and the test checks that
 * props, tagged user data and nested children survive the round trip.
 */
using System.Text.Json.Nodes;
using Xunit;

namespace EnChart2D.Scene.Tests;

public class SceneSerializerTests
{
    [Fact]
    public void A_definition_tree_round_trips()
    {
        var def = new LayerDef
        {
            Objects =
            [
                new NodeDef
                {
                    Type = "EnChart2D.Scene.Nodes.Groups.PivotNode, EnChart2D.Scene",
                    Props = new JsonObject { ["lon"] = 129.5, ["lat"] = 35.1 },
                    UserData = EncFieldConverter.SerializeTagged("ship"),
                    Children = [new NodeDef { Type = "EnChart2D.Scene.Nodes.Groups.RelativePivotNode, EnChart2D.Scene", Props = new() }],
                },
                new NodeDef { Type = "EnChart2D.Scene.Nodes.Geometries.CircleNode, EnChart2D.Scene", Props = new() },
            ],
        };
        var json = SceneSerializer.Serialize(def);

        var back = SceneSerializer.Deserialize(json);

        // Serializing the result again must give the same text as the first pass.
        Assert.Equal(json, SceneSerializer.Serialize(back));
        Assert.Equal(2, back.Objects.Count);
        Assert.Equal(129.5, back.Objects[0].Props!["lon"]!.GetValue<double>());
        Assert.Equal("ship", EncFieldConverter.DeserializeTagged(back.Objects[0].UserData!));
        Assert.EndsWith("RelativePivotNode, EnChart2D.Scene", Assert.Single(back.Objects[0].Children!).Type);
        // A NodeDef given no Children comes back with null, not an empty list.
        Assert.Null(back.Objects[1].Children);
    }

    [Fact]
    public void Json_null_is_refused()
    {
        // "null" is valid JSON but holds no LayerDef, so Deserialize throws instead of returning
        // null.
        Assert.Throws<System.Text.Json.JsonException>(() => SceneSerializer.Deserialize("null"));
    }
}
