/*
 * Describes a token's content: its length and whether it spans several lines.
 */
namespace DevExpress.SolriNex.Formatting.Core
{
    public partial interface ITokenContentInfo
    {
        bool IsMultiLine { get; }
        int Length { get; }
    }
}
