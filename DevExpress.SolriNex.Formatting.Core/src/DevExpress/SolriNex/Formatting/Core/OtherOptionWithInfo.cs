/*
 * Serializable pair of an OtherOption and its FormattingOptionInfo.
 */
using System;

namespace DevExpress.SolriNex.Formatting.Core
{
    [Serializable]
    public partial class OtherOptionWithInfo
    {
        internal OtherOption option;
        internal FormattingOptionInfo info;
    }
}
