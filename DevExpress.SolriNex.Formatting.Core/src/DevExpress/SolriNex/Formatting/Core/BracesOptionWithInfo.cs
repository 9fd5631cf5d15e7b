/*
 * Serializable pair of a BracesOption and its FormattingOptionInfo.
 */
using System;

namespace DevExpress.SolriNex.Formatting.Core
{
    [Serializable]
    public partial class BracesOptionWithInfo
    {
        internal BracesOption option;
        internal FormattingOptionInfo info;
    }
}
