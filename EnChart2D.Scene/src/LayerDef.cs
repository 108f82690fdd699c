namespace EnChart2D.Scene;

/// <summary>The saved form of a <see cref="LayerGraph"/>: its root nodes in order.</summary>
public sealed class LayerDef
{
    public List<NodeDef> Objects { get; set; } = [];
}
