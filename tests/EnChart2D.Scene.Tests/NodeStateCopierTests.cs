/*
 * Checks that NodeStateCopier.For builds a delegate that copies a node's [EnState] fields into
 * another node of the same type. Mutable values are deep-copied; values that IsImmutable accepts
 * are shared.
 */
using EnChart2D.Scene.Internal;
using Xunit;

namespace EnChart2D.Scene.Tests;

public class NodeStateCopierTests
{
    [Theory]
    [InlineData(typeof(string), true)]
    [InlineData(typeof(LonLat), true)]
    [InlineData(typeof(PaintDef), false)]
    [InlineData(typeof(int[]), false)]
    [InlineData(typeof(IComparable), false)]
    public void Only_types_that_cannot_change_count_as_immutable(Type type, bool immutable)
    {
        // string and LonLat count as immutable; PaintDef, arrays and interfaces do not.
        Assert.Equal(immutable, NodeStateCopier.IsImmutable(type));
    }

    [Fact]
    public void Mutable_state_is_copied_and_immutable_state_is_shared()
    {
        var source = Probe.Make();
        source.Paint = new PaintDef { StrokeWidth = 3 };
        source.At = new LonLat(1, 2);
        source.Path = [new LonLat(3, 4)];
        source.Name = "buoy";
        var target = Probe.Make();

        NodeStateCopier.For(typeof(Probe))(source, target);
        // Changing the source after the copy must not reach the target, which proves that Paint
        // and Path were copied.
        source.Paint.StrokeWidth = 9;
        source.Path.Add(new LonLat(5, 6));

        Assert.Equal(3, target.Paint.StrokeWidth);
        Assert.Equal([new LonLat(3, 4)], target.Path);
        Assert.Equal(new LonLat(1, 2), target.At);
        Assert.Same(source.Name, target.Name);
    }
}
