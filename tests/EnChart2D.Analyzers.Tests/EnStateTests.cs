/*
 * Checks the [EnState] source generator and its analyzer together by compiling small user sources
 * in memory. Each test adds the shared usings and an abstract Base node in front of its source and
 * calls Build. It then either reads the property setters the generator wrote or compares the
 * diagnostic ids that Reported returns with the ids it expects. Build runs the generator first and
 * the analyzer on the generator's output, so a compiler error in generated code is reported in the
 * same list as the analyzer's ENC ids.
 */
using System.Collections.Immutable;
using EnChart2D.Analyzers;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Diagnostics;
using Xunit;

namespace EnChart2D.Analyzers.Tests;

/// Compiles a user's sources against the real EnChart2D.Scene assembly (and the running
/// framework), with the generator and the analyzer attached as a build attaches them.
public class EnStateTests
{
    /// <summary>
    /// Added in front of every test source. Base gives test nodes a SceneNode parent; its
    /// constructor passes nulls, but it is only compiled and never run, so the nulls are never
    /// used.
    /// </summary>
    private const string Usings = """
        using System.Collections.Generic;
        using EnChart2D.Scene;
        using Enchart2dSharp.Objects.Base;

        public abstract class Base : SceneNode<EnObject>
        {
            protected Base() : base(null!, (LayerGraph)null!) { }
        }

        """;

    /// <summary>
    /// Each path in the host's trusted platform assembly list becomes a metadata reference.
    /// Splitting uses the platform's path separator, and the list is read once for all tests.
    /// </summary>
    private static readonly MetadataReference[] References =
        ((string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")!)
        .Split(Path.PathSeparator)
        .Select(p => MetadataReference.CreateFromFile(p))
        .ToArray();

    private static (Compilation Output, ImmutableArray<Diagnostic> Diagnostics) Build(string source)
    {
        // Nullable is enabled, so nullable warnings in user or generated code count against the
        // first test's check that nothing reaches warning level.
        var compilation = CSharpCompilation.Create("UserNodes",
            [CSharpSyntaxTree.ParseText(Usings + source, new CSharpParseOptions(LanguageVersion.Latest))],
            References,
            new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, nullableContextOptions: NullableContextOptions.Enable));
        // The generator's own diagnostics are discarded; the output compilation holds the user's
        // tree followed by the generated trees.
        CSharpGeneratorDriver.Create(new EnStateGenerator())
            .RunGeneratorsAndUpdateCompilation(compilation, out var output, out _);
        // GetAllDiagnosticsAsync returns the compiler's diagnostics together with the analyzer's;
        // .Result blocks because these tests are synchronous.
        var diagnostics = output.WithAnalyzers([new EnStateAnalyzer()]).GetAllDiagnosticsAsync().Result;
        return (output, diagnostics);
    }

    /// The analyzer's reports and the compiler's errors: a field the analyzer reports must be one
    /// the generator skipped, or its generated code would not compile.
    private static string[] Reported(string source) =>
        Build(source).Diagnostics
            .Where(d => d.Id.StartsWith("ENC") || d.Severity == DiagnosticSeverity.Error)
            .Select(d => d.Id).ToArray();

    [Fact]
    public void A_user_node_gets_a_property_for_each_field()
    {
        var (output, diagnostics) = Build("""
            namespace User
            {
                public partial class Buoy : Base
                {
                    [EnState] private double _range;
                    [EnState(MarkDirty = false)] private string _label = "";
                }
            }
            """);

        // Any warning or error fails the test, so neither field may be reported and the generated
        // code must compile cleanly.
        Assert.DoesNotContain(diagnostics, d => d.Severity >= DiagnosticSeverity.Warning);
        // Skip(1).Single() relies on the user source being the first tree and on the generator
        // adding exactly one tree for Buoy.
        var setters = output.SyntaxTrees.Skip(1).Single().GetRoot().DescendantNodes().OfType<PropertyDeclarationSyntax>()
            .ToDictionary(p => p.Identifier.Text, p => p.AccessorList!.Accessors.Single(a => a.Keyword.Text == "set"));

        // Range: an equal value returns at once; a new one is stored, then MarkDirty runs.
        var range = setters["Range"].Body!.Statements;
        // The casts throw if the setter's statements change in kind or order, which also fails the
        // test.
        Assert.Contains("EqualityComparer<double>.Default.Equals(_range, value)", ((IfStatementSyntax)range[0]).Condition.ToString());
        Assert.IsType<ReturnStatementSyntax>(((IfStatementSyntax)range[0]).Statement);
        Assert.Equal("_range = value", ((ExpressionStatementSyntax)range[1]).Expression.ToString());
        Assert.Equal("MarkDirty()", ((ExpressionStatementSyntax)range[2]).Expression.ToString());
        // Label (MarkDirty = false): only assigns.
        Assert.Equal("_label = value", setters["Label"].ExpressionBody!.Expression.ToString());
    }

    /// <summary>
    /// An empty expected array means no report at all. In the third case Node itself is partial,
    /// yet ENC002 is reported because Outer, which contains it, is not.
    /// </summary>
    [Theory]
    [InlineData("partial class Node : Base { [EnState] double _range; }")]
    [InlineData("class Node : Base { [EnState] double _range; }", "ENC002")]
    [InlineData("class Outer { public partial class Node : Base { [EnState] double _range; } }", "ENC002")]
    public void A_node_and_the_types_it_is_nested_in_must_be_partial(string source, params string[] expected) =>
        Assert.Equal(expected, Reported(source));

    /// <summary>
    /// The private Range in Mid cannot be seen from Node, so no report. _id and _markDirty would
    /// give properties named Id and MarkDirty, which clash with inherited members and so are
    /// reported as ENC003.
    /// </summary>
    [Theory]
    [InlineData("class Mid : Base { private void Range() { } } partial class Node : Mid { [EnState] double _range; }")]
    [InlineData("partial class Node : Base { [EnState] ulong _id; }", "ENC003")]
    [InlineData("partial class Node : Base { [EnState] bool _markDirty; }", "ENC003")]
    public void A_property_may_not_hide_an_inherited_member(string source, params string[] expected) =>
        Assert.Equal(expected, Reported(source));

    /// <summary>
    /// ENC005 covers a class that is not a scene node, const, static and readonly fields, and the
    /// name Range, which fails the naming rule in the test name.
    /// </summary>
    [Theory]
    [InlineData("partial class Node : Base { [EnState] double _range; }")]
    [InlineData("partial class Node { [EnState] double _range; }", "ENC005")]
    [InlineData("partial class Node : Base { [EnState] const double _range = 1; }", "ENC005")]
    [InlineData("partial class Node : Base { [EnState] static double _range; }", "ENC005")]
    [InlineData("partial class Node : Base { [EnState] readonly double _range; }", "ENC005")]
    [InlineData("partial class Node : Base { [EnState] double Range; }", "ENC005")]
    public void Only_assignable_instance_fields_of_a_scene_node_with_a_camelCase_name(string source, params string[] expected) =>
        Assert.Equal(expected, Reported(source));

    /// <summary>
    /// Each type becomes the field type of the generic Node&lt;T&gt;. Concrete collections of
    /// storable types pass, and T passes because it can only be judged at run time. Object,
    /// interface and abstract types, alone or as elements, give ENC006.
    /// </summary>
    [Theory]
    [InlineData("List<PaintDef>")]
    [InlineData("Dictionary<string, LonLat?>")]
    [InlineData("T")] // judged when T is known, at run time
    [InlineData("object", "ENC006")]
    [InlineData("System.IComparable", "ENC006")]
    [InlineData("System.IO.Stream", "ENC006")]
    [InlineData("System.IComparable[]", "ENC006")]
    [InlineData("Dictionary<string, object>", "ENC006")]
    public void A_field_type_must_be_one_EncFieldConverter_stores(string type, params string[] expected) =>
        Assert.Equal(expected, Reported($"partial class Node<T> : Base {{ [EnState] {type} _value; }}"));
}
