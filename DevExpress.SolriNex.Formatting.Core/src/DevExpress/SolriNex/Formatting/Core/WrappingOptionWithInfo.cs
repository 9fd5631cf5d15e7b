/*
 * Serializable pair of a WrappingOption and its FormattingOptionInfo.
 */
using System;

namespace DevExpress.SolriNex.Formatting.Core
{
    [Serializable]
    public partial class WrappingOptionWithInfo
    {
        internal WrappingOption option;
        internal FormattingOptionInfo info;
    }
}
