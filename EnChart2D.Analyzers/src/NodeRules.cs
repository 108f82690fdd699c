using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;

namespace EnChart2D.Analyzers;

/// The rules the generator and the analyzer share: the generator skips exactly the fields the
/// analyzer reports, so both decide through these.
internal static class NodeRules
{
    private const string EnStateAttributeName = "EnChart2D.Scene.EnStateAttribute";
    private const string SceneNodeName = "EnChart2D.Scene.SceneNode";

    public static bool HasEnState(IFieldSymbol field) =>
        field.GetAttributes().Any(a => a.AttributeClass?.ToDisplayString() == EnStateAttributeName);

    /// The type, or a type it is nested in, with a declaration lacking partial: the generated file
    /// declares the whole chain again as partial.
    public static INamedTypeSymbol? FirstNonPartial(INamedTypeSymbol type)
    {
        for (var t = type; t != null; t = t.ContainingType)
            foreach (var reference in t.DeclaringSyntaxReferences)
                if (reference.GetSyntax() is TypeDeclarationSyntax decl && !decl.Modifiers.Any(SyntaxKind.PartialKeyword))
                    return t;
        return null;
    }

    public static bool IsSceneNode(INamedTypeSymbol type)
    {
        for (var t = type.BaseType; t != null; t = t.BaseType)
            if (t.ToDisplayString() == SceneNodeName)
                return true;
        return false;
    }

    /// Why the field cannot take a generated property; null when it can.
    public static string? InvalidFieldReason(IFieldSymbol field)
    {
        if (field.IsConst) return "const 필드에는 붙일 수 없습니다.";
        if (field.IsStatic) return "static 필드에는 붙일 수 없습니다.";
        if (field.IsReadOnly) return "readonly 필드에는 붙일 수 없습니다.";
        if (ToPascalCase(field.Name) == field.Name)
            return $"만들 프로퍼티 이름 '{field.Name}'이(가) 필드 이름과 같습니다. 필드 이름을 camelCase로 쓰세요.";
        return null;
    }

    /// A member of a base type named <paramref name="name"/> that a property of that name would
    /// hide. Private members are not inherited; internal ones of another assembly are not imported.
    public static ISymbol? FindInheritedMember(INamedTypeSymbol type, string name)
    {
        for (var t = type.BaseType; t != null; t = t.BaseType)
            foreach (var member in t.GetMembers(name))
                if (member.DeclaredAccessibility != Accessibility.Private)
                    return member;
        return null;
    }

    /// camelCase → PascalCase, leading underscores dropped (_radius → Radius), as the saved key drops them.
    public static string ToPascalCase(string fieldName)
    {
        var name = fieldName.TrimStart('_');
        return name.Length == 0 ? fieldName : char.ToUpperInvariant(name[0]) + name.Substring(1);
    }

    /// Why EncFieldConverter refuses a field declared as <paramref name="type"/> unless it is
    /// registered; null when it stores it. The same rule as EncFieldConverter.RefusalReason:
    /// object, interfaces and abstract classes are refused, array elements and type arguments
    /// follow the rule, and members are not looked into. A type parameter is judged only at run time.
    public static string? UnserializableTypeReason(ITypeSymbol type)
    {
        if (type is ITypeParameterSymbol) return null;
        if (type.SpecialType == SpecialType.System_Object || type.TypeKind == TypeKind.Dynamic)
            return "object는 다시 만들 타입을 알려 주지 않습니다";
        if (type.TypeKind == TypeKind.Interface) return $"'{type.Name}'은(는) 인터페이스입니다";
        if (type.IsAbstract) return $"'{type.Name}'은(는) 추상 클래스입니다";
        if (type is IArrayTypeSymbol array) return UnserializableTypeReason(array.ElementType);
        // Type arguments of the types it is nested in count too, as Type.GetGenericArguments has them.
        for (var t = type as INamedTypeSymbol; t != null; t = t.ContainingType)
            foreach (var arg in t.TypeArguments)
                if (UnserializableTypeReason(arg) is { } why) return why;
        return null;
    }
}
