/*
 * Integer tag constants for four option unions, each numbered from 0 without gaps, so code can
 * switch on a union's Tag instead of testing its case types.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
    // The tag numbers of the unions, as their Is* properties test them.
    public abstract partial class WrappingOption
    {
        /// <summary>
        /// Being const, these values are copied into calling code when it is built, so renumbering
        /// a case means rebuilding every user; the 19 tags run from 0 to 18.
        /// </summary>
        public static class Tags
        {
            public const int TernaryExpression = 0;
            public const int QueryExpression = 1;
            public const int BinaryExpression = 2;
            public const int RelationalExpression = 3;
            public const int BitwiseExpression = 4;
            public const int AssignmentExpression = 5;
            public const int LogicalExpression = 6;
            public const int DeclarationParameterList = 7;
            public const int InvocationArgumentList = 8;
            public const int ArrayInitializer = 9;
            public const int CollectionInitializer = 10;
            public const int ObjectInitializer = 11;
            public const int ChainedMethodCalls = 12;
            public const int LambdaExpression = 13;
            public const int ArrowExpression = 14;
            public const int TypeParameterList = 15;
            public const int CoalesceExpression = 16;
            public const int BaseListWrapping = 17;
            public const int CtorInitWrapping = 18;
        }
    }

    public sealed partial class AlignKind
    {
        /// <summary>The short names are those of DomainHelpers (Exp, Stmt, Decl, ...).</summary>
        public static class Tags
        {
            /// <summary>
            /// The With names run 0 to 5 in the case order below.
            /// </summary>
            public const int WithExpression = 0;
            public const int WithStatement = 1;
            public const int WithDeclarationName = 2;
            public const int WithDeclaration = 3;
            public const int WithFirstListItem = 4;
            public const int WithFirstDot = 5;
            /// <summary>
            /// These short names repeat the values 0 to 5 above, so each tag has two names; a
            /// switch can list only one of them per tag, because C# rejects duplicate case labels.
            /// </summary>
            public const int Exp = 0;
            public const int Stmt = 1;
            public const int DeclName = 2;
            public const int Decl = 3;
            public const int FirstItem = 4;
            public const int FirstDot = 5;
        }
    }

    public sealed partial class SpacesKind
    {
        public static class Tags
        {
            /// <summary>
            /// Only these two tags are defined for SpacesKind.
            /// </summary>
            public const int NoSpace = 0;
            public const int Space = 1;
        }
    }

    public abstract partial class BlankLinesOption
    {
        public static class Tags
        {
            /// <summary>
            /// Eight tags, 0 to 7.
            /// </summary>
            public const int RegionBlankLines = 0;
            public const int NamespaceBlankLines = 1;
            public const int TypeBlankLines = 2;
            public const int MethodBlankLines = 3;
            public const int SingleLineMethodBlankLines = 4;
            public const int PropertyBlankLines = 5;
            public const int FieldBlankLines = 6;
            public const int KeepBlankLines = 7;
        }
    }
}
