/*
 * Data holder for one element of the JSON array that S57Database.GetInfos deserializes; each
 * JsonPropertyName maps a camel-case key to its property. Keys absent from the JSON leave the
 * defaults, so Identifier is empty rather than null.
 */
using System.Text.Json.Serialization;

namespace Enchart2dSharp.Layers
{
    public class S57DatasetInfo
    {
        [JsonPropertyName("editionNumber")]
        public uint EditionNumber { get; set; }
        [JsonPropertyName("updateNumber")]
        public uint UpdateNumber { get; set; }
        [JsonPropertyName("scale")]
        public float Scale { get; set; }
        [JsonPropertyName("minX")]
        public float MinX { get; set; }
        [JsonPropertyName("maxX")]
        public float MaxX { get; set; }
        [JsonPropertyName("minY")]
        public float MinY { get; set; }
        [JsonPropertyName("maxY")]
        public float MaxY { get; set; }
        [JsonPropertyName("identifier")]
        public string Identifier { get; set; } = "";
    }
}
