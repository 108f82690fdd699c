using System.Runtime.CompilerServices;
using EnChart2D.Scene;
using Enchart2dSharp.Objects.Base;

namespace EnChart2D.Scene.Tests;

/// <summary>
/// A user's own node type. Nodes need an engine layer, which does not load here, so instances are
/// made without running a constructor; only their fields are used.
/// </summary>
public sealed class Probe : SceneNode<EnObject>
{
    [EnState] public PaintDef Paint = new();
    [EnState] public LonLat At;
    [EnState] public List<LonLat> Path = [];
    [EnState] public string Name = "";

    private Probe() : base(null!, (LayerGraph)null!) { }

    public static Probe Make() => (Probe)RuntimeHelpers.GetUninitializedObject(typeof(Probe));
}
