/*
 * Checks each field marked with EnState, through NodeRules, against what the source generator
 * needs, and reports why such a field would be skipped or would fail at run time. Initialize
 * registers AnalyzeField for field symbols. AnalyzeField runs its checks in a fixed order and
 * stops at the first error, so a field gets at most one rule. The type check runs last and only
 * warns, because a converter registered at run time cannot be seen here.
 */
using System.Collections.Immutable;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Diagnostics;

namespace EnChart2D.Analyzers;

/// SceneNode 트리의 EnState 필드를 검사한다.
/// 소스 생성기는 명백히 잘못된 필드를 조용히 건너뛰므로, 여기서 원인을 짚어 보고한다.
[DiagnosticAnalyzer(LanguageNames.CSharp)]
public sealed class EnStateAnalyzer : DiagnosticAnalyzer
{
    /// [EnState] 필드가 있는데 선언 전체에서 클래스가 partial이 아님.
    public static readonly DiagnosticDescriptor NotPartialRule = new(
        id: "ENC002",
        title: "[EnState] 클래스가 partial이 아님",
        messageFormat: "'{0}'에 [EnState] 필드가 있지만 partial 클래스가 아닙니다. partial 키워드를 추가하세요.",
        category: "EnChart.Contract",
        defaultSeverity: DiagnosticSeverity.Error,
        isEnabledByDefault: true,
        description: "[EnState] 필드가 있는 클래스는 소스 생성기가 프로퍼티를 추가하므로 partial이어야 합니다.");

    /// 생성될 프로퍼티가 상속된 멤버를 가림.
    public static readonly DiagnosticDescriptor HidesInheritedRule = new(
        id: "ENC003",
        title: "[EnState] 프로퍼티가 상속 멤버를 가림",
        messageFormat: "[EnState] 필드 '{0}'에서 만들 프로퍼티 '{1}'이(가) 상속 멤버 '{2}.{1}'을(를) 가립니다. 필드 이름을 바꾸세요.",
        category: "EnChart.Contract",
        defaultSeverity: DiagnosticSeverity.Error,
        isEnabledByDefault: true,
        description: "생성된 프로퍼티가 SceneNode.Id 등 베이스 멤버를 가리면, 베이스 타입으로 접근하는 코드와 값이 어긋납니다. 해당 프로퍼티는 생성하지 않습니다.");

    /// [EnState]에 부적절한 필드(대입 불가, 프로퍼티 이름 충돌 등).
    public static readonly DiagnosticDescriptor InvalidFieldRule = new(
        id: "ENC005",
        title: "[EnState]를 붙일 수 없는 필드",
        messageFormat: "[EnState] 필드 '{0}': {1}",
        category: "EnChart.Contract",
        defaultSeverity: DiagnosticSeverity.Error,
        isEnabledByDefault: true,
        description: "[EnState]는 SceneNode 파생 타입의 인스턴스 필드 중 대입 가능한 것에만 붙일 수 있습니다. 생성될 프로퍼티 이름이 필드 이름과 같아서도 안 됩니다.");

    /// 플러그인 필드 타입이 FieldConverter(내장·Register)로 저장 불가 — ToJson 런타임 실패 예고.
    public static readonly DiagnosticDescriptor UnserializableTypeRule = new(
        id: "ENC006",
        title: "[EnState] 필드 타입을 저장할 수 없음",
        messageFormat: "[EnState] 필드 '{0}'의 타입 '{1}': {2}. 구체 타입을 쓰거나 EncFieldConverter.Register<{1}>()로 변환을 등록하세요.",
        category: "EnChart.Contract",
        defaultSeverity: DiagnosticSeverity.Warning,
        isEnabledByDefault: true,
        description: "ToJson()이 이 필드를 저장할 때 NotSupportedException이 납니다. EncFieldConverter.Register로 변환을 등록했다면 이 경고는 무시해도 됩니다 — 분석기는 런타임 등록을 볼 수 없어 경고로 둡니다.");

    /// <summary>
    /// Every descriptor passed to Report must be listed here, since Roslyn rejects a diagnostic
    /// whose id the analyzer does not declare.
    /// </summary>
    public override ImmutableArray<DiagnosticDescriptor> SupportedDiagnostics =>
        ImmutableArray.Create(NotPartialRule, HidesInheritedRule, InvalidFieldRule, UnserializableTypeRule);

    public override void Initialize(AnalysisContext context)
    {
        // This is allowed because AnalyzeField is static and keeps no state between calls.
        context.EnableConcurrentExecution();
        // Fields in generated code are neither analyzed nor reported.
        context.ConfigureGeneratedCodeAnalysis(GeneratedCodeAnalysisFlags.None);

        context.RegisterSymbolAction(AnalyzeField, SymbolKind.Field);
    }

    private static void AnalyzeField(SymbolAnalysisContext context)
    {
        // The cast holds because the action is registered only for SymbolKind.Field.
        var field = (IFieldSymbol)context.Symbol;
        if (!NodeRules.HasEnState(field))
            return;

        INamedTypeSymbol owner = field.ContainingType;

        // [EnState] 필드가 있는데 선언 전체에서 클래스가 partial이 아님 — 소스 생성기는 이때 파일이 아예 나오지 않는다
        if (NodeRules.FirstNonPartial(owner) is { } firstNonPartial)
        {
            // The name of the symbol returned by FirstNonPartial fills {0}, and returning here
            // skips every later check for this field.
            Report(NotPartialRule, context, firstNonPartial.Name);
            return;
        }

        if (!NodeRules.IsSceneNode(owner))
        {
            // This text fills the {1} reason slot of InvalidFieldRule, which the string from
            // InvalidFieldReason fills in the next check.
            string inheritWhy = $"'{owner.Name}'이(가) EnChart2D.Scene.SceneNode를 상속하지 않습니다.";
            Report(InvalidFieldRule, context, field.Name, inheritWhy);
            return;
        }

        if (NodeRules.InvalidFieldReason(field) is { } invalidWhy)
        {
            Report(InvalidFieldRule, context, field.Name, invalidWhy);
            return;
        }

        // The property name is derived from the field name and then looked up among the members
        // that owner inherits.
        string propName = NodeRules.ToPascalCase(field.Name);
        if (NodeRules.FindInheritedMember(owner, propName) is { } inherited)
        {
            // The arguments fill {0} with the field, {1} with the property and {2} with the type
            // that declares the hidden member, so the message reads as 'Type.Property'.
            Report(HidesInheritedRule, context, field.Name, propName, inherited.ContainingType.Name);
            // Leaving here keeps a hiding error from also drawing the serialization warning. The
            // type check below drops the nullable annotation before display, so '{1}' and
            // Register<{1}>() name the plain type.
            return;
        }

        // 값 저장이 안 될 타입 — ToJson()이 NotSupportedException을 낸다.
        if (NodeRules.UnserializableTypeReason(field.Type) is { } why)
            Report(UnserializableTypeRule, context, field.Name,
                field.Type.WithNullableAnnotation(NullableAnnotation.NotAnnotated).ToDisplayString(SymbolDisplayFormat.MinimallyQualifiedFormat),
                why);
    }

    private static void Report(DiagnosticDescriptor rule, SymbolAnalysisContext context, params object[] args)
    {
        // This reports one diagnostic for each source location of the field symbol, and every one
        // of them uses the same arguments.
        foreach (Location loc in context.Symbol.Locations)
            context.ReportDiagnostic(Diagnostic.Create(rule, loc, args));
    }
}
