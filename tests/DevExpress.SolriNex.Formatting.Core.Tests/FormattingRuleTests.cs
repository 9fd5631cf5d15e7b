/*
 * Formats C# snippets through FormatDocumentWithOptions and compares the exact text that comes
 * back, so each expected string pins down indentation, spaces, braces, blank lines and wrapping at
 * once. Most tests go through Format. It builds options from FormattingJobTests.Options, or from
 * the provider's defaults when asked, and passes input and output to AssertSameTokens. The tests
 * that build their own option sets call host.Service directly, and only some of them make that
 * token check. WellFormed is shared by two tests: it is the expected output both for itself and
 * for its messy twin.
 */
using System.Linq;
using DevExpress.SolriNex.Formatting.Core;
using Xunit;

/// <summary>The rules the jobs rest on, through FormatDocumentWithOptions; only layout may change.</summary>
public class FormattingRuleTests
{
    /// <summary>
    /// The defaults flag keeps the given GeneralOptions, so margin and keep-flags still come from
    /// the caller. The other five option groups (wrapping, spaces, braces, blank lines, other) are
    /// then taken from the provider's options for "a.cs" in place of the ones
    /// FormattingJobTests.Options builds.
    /// </summary>
    static string Format(string code, GeneralOptions general, bool defaults = false)
    {
        // The host is disposed when Format returns; the formatted text is read into a string
        // before that, so nothing outlives the host.
        using var host = new FormattingHost(code);
        FormattingOptions options = FormattingJobTests.Options(general, SpacesKind.Space);
        if (defaults)
        {
            FormattingOptions d = new FormattingOptionsProvider().GetOptions("a.cs");
            options = new FormattingOptions(general, d.WrappingOptions, d.SpacesOptions, d.BracesOptions, d.BlankLinesOptions, d.OtherOptions);
        }
        string formatted = FormattingHost.Text(host.Service.FormatDocumentWithOptions(host.Document, options));
        // Every test that goes through Format makes this check, so a rule that changed a token and
        // not just the layout fails here even when the expected text would match.
        FormattingHost.AssertSameTokens(code, formatted);
        return formatted;
    }

    [Fact]
    public void TokensGetTheTriviaOfTheirKinds()
    {
        // Covers for, while, calls with odd inner spaces and a && expression in one body, so each
        // token kind's spacing and brace rules show up side by side.
        string formatted = Format("class C\n{\n    void M(int n)\n    {\n        for(int i=0;i<n;i++){Call( i,n );}\n        while(n>0){n=n-1;}\n        bool b=n>1&&n<5;\n    }\n}\n", GeneralOptions.Default);

        // Logical operators have no option here: their gaps stay as they are.
        Assert.Equal("class C\n{\n    void M(int n)\n    {\n        for (int i = 0; i < n; i++)\n        {\n            Call(i, n);\n        }\n        while (n > 0)\n        {\n            n = n - 1;\n        }\n        bool b = n > 1&&n < 5;\n    }\n}\n", formatted);
    }

    [Fact]
    public void CommentsDirectivesAndDisabledCodeStayWhereTheyStand()
    {
        // Under #if A the active branch is #else, so "x=2;" is disabled text and keeps its
        // spacing, while "x=3;" in the #else branch gets spaces around =.
        string formatted = Format("/// <summary>doc</summary>\nclass C\n{\n    int /* c1 */ x=1; // c2\n#pragma warning disable 1\n    void M()\n    {\n#if A\n        x=2;\n#else\n        x=3; // c3\n#endif\n        // c4\n        Call(x /* c5 */, x);\n        /* c6 */ x=4;\n    }\n}\n", GeneralOptions.Default);

        Assert.Equal("/// <summary>doc</summary>\nclass C\n{\n    int /* c1 */ x = 1; // c2\n\n#pragma warning disable 1\n    void M()\n    {\n#if A\n        x=2;\n#else\n        x = 3; // c3\n#endif\n        // c4\n        Call(x /* c5 */, x);\n        /* c6 */ x = 4;\n    }\n}\n", formatted);
    }

    [Fact]
    public void LinesAreIndentedByNesting()
    {
        // Everything starts at column 0 on one brace-joined chain; with four spaces a level, break
        // ends at 32 columns, which is eight levels in from namespace A.
        string formatted = Format("namespace A{\nnamespace B{\nclass C{\nvoid M(){\nwhile(x){\nif(y){\nswitch(z){\ncase 1:\nbreak;\n}\n}\n}\n}\n}\n}\n}\n", GeneralOptions.Default);

        Assert.Equal("namespace A\n{\n    namespace B\n    {\n        class C\n        {\n            void M()\n            {\n                while (x)\n                {\n                    if (y)\n                    {\n                        switch (z)\n                        {\n                            case 1:\n                                break;\n                        }\n                    }\n                }\n            }\n        }\n    }\n}\n", formatted);
        // Embedded statements on lines of their own keep them, one level in from their statement.
        Assert.Equal("class C {\n    void M() {\n        if(x)\n            a();\n        else if(y)\n            return;\n    }\n}\n", Format("class C {\n    void M() {\n        if(x)\n    a();\n        else if(y)\n                return;\n    }\n}\n", GeneralOptions.Default, defaults: true));
        // The while of a do keeps its own line, at its do, and its gap; a statement after else stays on its line.
        Assert.Equal("class C {\n    void M() {\n        do\n            w();\n        while(q);\n        if(x) a(); else b();\n    }\n}\n", Format("class C {\n    void M() {\n        do\n        w();\n            while(q);\n        if(x) a(); else b();\n    }\n}\n", GeneralOptions.Default, defaults: true));
    }

    [Fact]
    public void LinesThatNoOptionIndentsAreIndentedByNesting()
    {
        // Every option group is empty, so no option places any line; whatever indentation comes
        // out is left to nesting alone.
        FormattingOptions none = new FormattingOptions(GeneralOptions.Default, new WrappingOptionWithInfo[0], new SpacesOptionWithInfo[0], new BracesOptionWithInfo[0], new BlankLinesOptionWithInfo[0], new OtherOptionWithInfo[0]);
        // Each line starts at a different wrong column, from 1 to 15 spaces, so no line can end in
        // place by chance.
        const string code = "class C {\n    C(int a)\n         {\n       try\n     {\n            n++;\n       }\n           catch (E e)\n               {\n         Log(e);\n               }\n  finally\n       {\n   var p = new P {\n Name = a,\n         Age = 3\n   };\n       }\n    }\n}\n";
        using var host = new FormattingHost(code);

        // A catch or finally at its try, the open brace of a body at its owner, the elements of an
        // initializer one step in from their statement and its close brace at it.
        Assert.Equal("class C {\n    C(int a)\n    {\n        try\n        {\n            n++;\n        }\n        catch (E e)\n        {\n            Log(e);\n        }\n        finally\n        {\n            var p = new P {\n                Name = a,\n                Age = 3\n            };\n        }\n    }\n}\n", FormattingHost.Text(host.Service.FormatDocumentWithOptions(host.Document, none)));
    }

    [Fact]
    public void BlocksOfLambdasAndAnonymousMethodsAreIndentedFromTheirStatement()
    {
        // A delegate and a lambda whose blocks sit on the declaration line; the expected text
        // moves each open brace to a line of its own at the statement's column.
        string formatted = Format("class C{\n    void M(){\n        Func<int,int> g=delegate(int y){return y;};\n        Action a=()=>{Call();};\n    }\n}\n", GeneralOptions.Default);

        // "Func<int,int>" and "()=>" keep their gaps because this option set has nothing for them,
        // while = gets spaces and each block's body is one level in from its statement.
        Assert.Equal("class C\n{\n    void M()\n    {\n        Func<int,int> g = delegate(int y)\n        {\n            return y;\n        };\n        Action a = ()=>\n        {\n            Call();\n        };\n    }\n}\n", formatted);
    }

    [Fact]
    public void LongLinesWrapAtTheRightMargin()
    {
        // The return line is 75 characters wide, so its last character is at column 74 counted
        // from zero.
        const string code = "class C\n{\n    int M()\n    {\n        return firstValue + secondValue + thirdValue + fourthValue + fifth;\n    }\n}\n";

        // The expression ends at column 74, its indent included; a margin it reaches is not passed.
        Assert.Equal(code, Format(code, new GeneralOptions(74, false, false)));
        // One column less and the expression wraps before each +, every continuation one level (12
        // spaces) in from the return; the last two GeneralOptions flags are false, so the input's
        // own layout is not held on to.
        Assert.Equal("class C\n{\n    int M()\n    {\n        return firstValue\n            + secondValue\n            + thirdValue\n            + fourthValue\n            + fifth;\n    }\n}\n", Format(code, new GeneralOptions(73, false, false)));
    }

    [Fact]
    public void BracesThatWrapIfLongWrapOnlyLongBlocks()
    {
        // The same WrapIfLong(WrapBefore) choice fills all four brace slots of BracesOptions, and
        // the same BracesOptions is then used for property, accessor, method and statement braces.
        WrapOption ifLong = WrapOption.NewWrapIfLong(WrapKind.WrapBefore);
        BracesOptions braces = new BracesOptions(ifLong, System.Tuple.Create(AlignKind.WithDeclaration, 0), ifLong, System.Tuple.Create(AlignKind.WithDeclaration, 0));
        // Margin 60 is what decides "long": the indexer line and K's line pass it, Count's and M's
        // do not; the spaces list is empty, so "items[i]=value" keeps its lack of spaces.
        FormattingOptions options = new FormattingOptions(new GeneralOptions(60, false, false), new WrappingOptionWithInfo[0], new SpacesOptionWithInfo[0],
            new[] { BracesOption.NewPropertyBraces(braces), BracesOption.NewAccessorBraces(braces), BracesOption.NewMethodBraces(braces), BracesOption.NewStatementBraces(braces) }.Select(b => new BracesOptionWithInfo(b, new FormattingOptionInfo("braces", "braces", true))).ToArray(),
            new BlankLinesOptionWithInfo[0], new OtherOptionWithInfo[0]);
        // K's names are 30 letters each, so K is over 60 columns whatever happens to its spaces,
        // while M's whole body fits on its line.
        const string code = "class C {\n    int Count{get;}\n    int this[int i]{get{return items[i];}set{items[i]=value;}}\n    void M(){if(a){b();}}\n    void K(){if(aaaaaaaaaaaaaaaaaaaaaaaaaaaaaa){bbbbbbbbbbbbbbbbbbbbbbbbbbbbbb();}}\n}\n";
        using var host = new FormattingHost(code);

        // This test builds its own options, so it calls the service directly and makes the token
        // check itself.
        string formatted = FormattingHost.Text(host.Service.FormatDocumentWithOptions(host.Document, options));

        // The indexer wraps; its accessors, short on lines of their own, do not.
        Assert.Equal("class C {\n    int Count { get; }\n    int this[int i]\n    {\n        get { return items[i]; }\n        set { items[i]=value; }\n    }\n    void M() { if(a) { b(); } }\n    void K()\n    {\n        if(aaaaaaaaaaaaaaaaaaaaaaaaaaaaaa)\n        {\n            bbbbbbbbbbbbbbbbbbbbbbbbbbbbbb();\n        }\n    }\n}\n", formatted);
        FormattingHost.AssertSameTokens(code, formatted);
    }

    [Fact]
    public void BracesThatNeverWrapKeepABlockOnOneLineUnlessItsContentTakesLinesOfItsOwn()
    {
        // The provider's defaults are used here; each method tests one reason for a block to leave
        // its single line: L's statements on separate lines, K's line comment after the brace, S's
        // switch section.
        string formatted = Format("class C {\n    void M(){if(a){b();}c();}\n    void L(){\n        e();\n        f();}\n    void K(){ // c\n        d();}\n    void S(){switch(x){case 1:break;}}\n}\n", GeneralOptions.Default, defaults: true);

        // Statements on several lines, a comment that ends a line and switch sections do.
        Assert.Equal("class C {\n    void M() { if(a) { b(); } c(); }\n    void L() {\n        e();\n        f();\n    }\n    void K() { // c\n        d();\n    }\n    void S() {\n        switch(x) {\n            case 1:break;\n        }\n    }\n}\n", formatted);
    }

    [Fact]
    public void ExistingSpacesAndLineBreaksAreKeptWhenGeneralOptionsSaySo()
    {
        // Three spaces before the line comment and spaces inside the call's parentheses are the
        // gaps that the keep-flags decide about.
        const string code = "class C {\n    void M() {\n        x=1;   // c\n        Call( a,b );\n    }\n}\n";

        // With both flags false the extra spaces go: the comment gets one space before it and the
        // call's parentheses none.
        Assert.Equal("class C\n{\n    void M()\n    {\n        x = 1; // c\n        Call(a, b);\n    }\n}\n", Format(code, new GeneralOptions(80, false, false)));
        // With both flags true the input's own spaces stay, and only missing ones are added ("a,
        // b").
        Assert.Equal("class C\n{\n    void M()\n    {\n        x = 1;   // c\n        Call( a, b );\n    }\n}\n", Format(code, new GeneralOptions(80, true, true)));
        // A comment keeps its block's lines under braces that never wrap; gaps that no option lays
        // out get one space, or none inside parentheses.
        Assert.Equal("class C {\n    void M() {\n        x=1; // c\n        Call(a,b);\n    }\n}\n", Format(code, new GeneralOptions(80, false, false), defaults: true));
        // With provider defaults and both flags true the input comes back unchanged.
        Assert.Equal(code, Format(code, new GeneralOptions(80, true, true), defaults: true));
    }

    [Fact]
    public void TheGapAfterTheFirstTokenOfALineGetsOneSpaceToo()
    {
        // Runs of two to four spaces collapse to one everywhere, even between the first and second
        // tokens of a line, and the space before ; goes.
        Assert.Equal("namespace A.B {\n    internal static class C {\n        static readonly int n = 5;\n    }\n}\n", Format("namespace   A.B {\ninternal    static   class   C {\nstatic  readonly  int  n  =  5 ;\n}\n}\n", GeneralOptions.Default, defaults: true));
    }

    [Fact]
    public void TheGapAfterElseCatchOrFinallyIsLeftToTheOptionsOfTheTokenAfterIt()
    {
        // Only the statement spaces are replaced; wrapping, blank lines and other options stay the
        // provider's.
        FormattingOptions d = new FormattingOptionsProvider().GetOptions("a.cs");
        SpacesKind N = SpacesKind.NoSpace;
        // Five of the six StatementSpacesOption slots are NoSpace and the fifth is Space, and the
        // braces list is empty.
        var statements = new[] { new SpacesOptionWithInfo(SpacesOption.NewStatementSpaces(new StatementSpacesOption(N, N, N, N, SpacesKind.Space, N)), new FormattingOptionInfo("s", "s", true)) };
        FormattingOptions options = new FormattingOptions(GeneralOptions.Default, d.WrappingOptions, statements, new BracesOptionWithInfo[0], d.BlankLinesOptions, d.OtherOptions);
        const string code = "class C {\n    void M() {\n        if (a) {\n            x();\n        } else\n        {\n            y();\n        }\n        try {\n            t();\n        } catch (E e) {\n            u();\n        } finally\n        {\n            v();\n        }\n    }\n}\n";
        using var host = new FormattingHost(code);

        // No braces option: the braces keep their lines; the parentheses follow the statement spaces.
        Assert.Equal(code.Replace(" (", "("), FormattingHost.Text(host.Service.FormatDocumentWithOptions(host.Document, options)));
    }

    [Fact]
    public void BlankLinesBeforeACloseBraceGoWhereKeepBlankLinesRemovesThem()
    {
        // Takes this file's usual options but swaps in the provider's blank-line options, so only
        // the blank-line rule differs from the rest of the file.
        FormattingOptions own = FormattingJobTests.Options(GeneralOptions.Default, SpacesKind.Space);
        FormattingOptions options = new FormattingOptions(GeneralOptions.Default, own.WrappingOptions, own.SpacesOptions, own.BracesOptions, new FormattingOptionsProvider().GetOptions("a.cs").BlankLinesOptions, own.OtherOptions);
        const string code = "class C\n{\n    int P\n    {\n        get;\n\n    }\n}\n";
        using var host = new FormattingHost(code);

        // The single blank line between get; and the close brace is removed.
        Assert.Equal("class C\n{\n    int P\n    {\n        get;\n    }\n}\n", FormattingHost.Text(host.Service.FormatDocumentWithOptions(host.Document, options)));
        // Blank lines over the limit that hold spaces go with their spaces.
        Assert.Equal("class C {\n    void M() {\n        a = 1;\n\n\n        a++;\n    }\n}\n", Format("class C {\n    void M() {\n        a = 1;\n    \n    \n    \n    \n        a++;\n    }\n}\n", GeneralOptions.Default, defaults: true));
    }

    /// <summary>Lines that no option lays out, where the rules of their constructs put them.</summary>
    const string WellFormed = "using System;\nusing System.Linq;\nRun();\nclass C : B {\n    int X // note\n    {\n        get { return 1; }\n        set { }\n    }\n    public int Age { get; } = 3;\n    C(int a)\n        : base(a) {\n        switch (a) {\n            case 1: {\n                A();\n                B();\n            }\n            case 2:\n            case 3:\n                {\n                    B();\n                    C();\n                }\n        }\n        start:\n        a++;\n        var p = new { A = 1,\n            B = \"x\"\n        };\n        var l = new List<P> {\n            new P {\n                Name = \"b\"\n            },\n            new P()\n        };\n        var s = a switch {\n            1 => \"one\",\n            _ => \"many\"\n        };\n        if (a) {\n            A();\n            B();\n        } // t\n        else if (b) {\n            C();\n            D();\n        } else {\n            E();\n            F();\n        }\n        if (a)\n            while (b) {\n                A();\n                B();\n            }\n        else C();\n        foreach (var (k, v) in d) {\n            A();\n            // last\n        }\n        if (a)\n            switch (a) {\n                case 1:\n                    break;\n            }\n        var e = new P {\n            Name = a > 0\n                ? \"a\"\n                : \"b\"\n        };\n        int[] r = [\n            1,\n        ];\n        if (a) {\n            A();\n            B();\n        } else if (b) {\n            C();\n            D();\n        }\n        /* y */ Foo(1,\n            2);\n        int[] q = [\n            1,\n            // c\n        ];\n        var v =\n            a switch\n            {\n                _ => 3\n            };\n        Call(a,\n            b);\n#region R\n        /* lead */ B();\n#endregion\n        do { A(); } while(q);\n        if (a) { if (b) { A(); } }\n    }\n}\n";

    [Fact]
    public void AWellFormedFileStaysAsItIs()
    {
        // Formatting a file that is already laid out by these rules must give back every character
        // unchanged.
        Assert.Equal(WellFormed, Format(WellFormed, GeneralOptions.Default, defaults: true));
    }

    [Fact]
    public void MessyLinesStandWhereTheirConstructsPutThem()
    {
        // Labels and the blocks after them, initializers, anonymous objects, switch expressions,
        // collections, an accessor list and an else after a comment, a property's initializer,
        // else-if chains (an if after else goes on its line), embedded statements ending in a
        // block and an else after one, comments before a close brace or bracket, continuation
        // lines (of a line that a comment begins too), directives and a block comment that begins
        // a line, the file's lines.
        const string messy = "using System;\n   using System.Linq;\n  Run();\nclass C : B {\n    int X // note\n          {\n        get { return 1; }\n        set { }\n    }\n    public int Age { get; }\n       = 3;\n    C(int a)\n : base(a) {\n        switch (a) {\n            case 1: {\n            A();\n   B();\n        }\n            case 2:\n  case 3:\n      {\n          B();\n       C();\n         }\n        }\n        start:\n            a++;\n        var p = new { A = 1,\n   B = \"x\"\n       };\n        var l = new List<P> {\n    new P {\n  Name = \"b\"\n        },\n            new P()\n                };\n        var s = a switch {\n     1 => \"one\",\n               _ => \"many\"\n  };\n        if (a) {\n            A();\n            B();\n        } // t\n              else if (b) {\n            C();\n            D();\n        } else {\n            E();\n            F();\n        }\n        if (a)\n        while (b) {\n        A();\n        B();\n        }\n            else C();\n        foreach (var (k, v) in d) {\n        A();\n    // last\n        }\n        if (a)\n        switch (a) {\n                case 1:\n                    break;\n        }\n        var e = new P {\n            Name = a > 0\n            ? \"a\"\n              : \"b\"\n        };\n        int[] r = [\n          1,\n            ];\n        if (a) {\n            A();\n            B();\n        } else\n            if (b) {\n            C();\n            D();\n        }\n        /* y */ Foo(1,\n                   2);\n        int[] q = [\n            1,\n        // c\n            ];\n        var v =\n          a switch\n              {\n            _ => 3\n        };\n        Call(a,\n b);\n    #region R\n    /* lead */    B();\n        #endregion\n        do { A(); } while(q);\n        if (a) {\n            if (b) {\n                A();\n            }\n        }\n    }\n}\n";

        // Every line of messy has the same tokens as WellFormed in the same order, so equality
        // proves that each construct's indentation rule put its line where WellFormed has it.
        Assert.Equal(WellFormed, Format(messy, GeneralOptions.Default, defaults: true));
    }

    [Fact]
    public void FormattingTheOutputAgainChangesNothing()
    {
        // Braces of their own lines joined, an else after a close brace, blank lines before an
        // indented region, a trailing comment before blank lines over the limit, accessors on one
        // line.
        foreach (string code in new[] {
            "class C\n{\n    void M()\n    {\n        if (a)\n        {\n            A();\n        }\n    }\n}\n",
            "class C {\n    void M() {\n        if (a) {\n            if (b) {\n                A();\n            }\n            else B();\n        }\n        X();\n    }\n}\n",
            "class C {\n    int A;\n\n\n    #region R\n    int B;\n    #endregion\n}\n",
            "class C {\n    void M() {\n        A();   // a\n\n\n\n        B();\n    }\n    int P { get { return a; } set { a = value; } }\n}\n" })
        {
            // The first pass can move braces, join lines or drop blank lines; each case was picked
            // so that the second pass would have something to undo if the rules did not agree with
            // each other.
            string once = Format(code, GeneralOptions.Default, defaults: true);
            // A second pass over the output must give the same text, so the formatter's output is
            // a fixed point of these options.
            Assert.Equal(once, Format(once, GeneralOptions.Default, defaults: true));
        }
    }
}
