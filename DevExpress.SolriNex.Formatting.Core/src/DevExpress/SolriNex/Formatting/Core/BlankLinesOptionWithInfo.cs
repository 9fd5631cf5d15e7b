/*
 * Serializable pair of a BlankLinesOption and its FormattingOptionInfo.
 */
using System;

namespace DevExpress.SolriNex.Formatting.Core
{
    [Serializable]
    public partial class BlankLinesOptionWithInfo
    {
        internal BlankLinesOption option;
        internal FormattingOptionInfo info;
    }
}
