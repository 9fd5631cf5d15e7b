using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.FSharp.Collections;
using Xunit;

public class DirectivePartitionTests
{
    // Line breaks between the directives of the result: "" is none, "." one line break.
    static string Layout(string text, int around, int within)
    {
        var keep = new FormattingTrivia.KeepTriviaOptions(false, false, null, null, null, null, false, SyntaxUtils.BracesContext.NoBraces, false);
        var result = FormattingTrivia.correctExistWithRegions(keep, SeqModule.ToList(SyntaxFactory.ParseLeadingTrivia(text)), new FullBlankLinesOptions(around, within));
        return string.Concat(result.Item1.Select(t =>
            t.IsKind(SyntaxKind.EndOfLineTrivia) ? "." :
            t.IsKind(SyntaxKind.RegionDirectiveTrivia) ? "R" :
            t.IsKind(SyntaxKind.EndRegionDirectiveTrivia) ? "E" :
            t.IsKind(SyntaxKind.SingleLineCommentTrivia) ? "C" : ""));
    }

    [Fact]
    public void BlankLinesAroundAndWithinRegionsFollowTheCounts()
    {
        // A directive ends its own line, so n blank lines after it are n line breaks, and n blank
        // lines before it are n + 1.
        Assert.Equal("...RE..", Layout("    #region A\r\n    #endregion\r\n", around: 2, within: 0));
        Assert.Equal(".R..E", Layout("    #region A\r\n    #endregion\r\n", around: 0, within: 2));
        Assert.Equal("..R.E.", Layout("    #region A\r\n    #endregion\r\n", around: 1, within: 1));
    }

    [Fact]
    public void BlankLinesAreAddedAndRemovedAroundOtherTrivia()
    {
        Assert.Equal("..R.", Layout("\r\n\r\n\r\n#region A\r\n\r\n\r\n", around: 1, within: 1));
        // A comment inside the region stays; the gap before the end-region takes the within count.
        Assert.Equal("...RC.E..", Layout("\r\n#region A\r\n// c\r\n\r\n\r\n#endregion\r\n\r\n\r\n", around: 2, within: 0));
    }
}
