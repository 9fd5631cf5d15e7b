/*
 * Serializable pair of a SpacesOption and its FormattingOptionInfo.
 */
using System;

namespace DevExpress.SolriNex.Formatting.Core
{
    [Serializable]
    public partial class SpacesOptionWithInfo
    {
        internal SpacesOption option;
        internal FormattingOptionInfo info;
    }
}
