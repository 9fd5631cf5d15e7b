/*
 * Gives five partial classes the same shape: a constructor pairs an option of one category (blank
 * lines, braces, other, spaces or wrapping) with a FormattingOptionInfo, and two read-only
 * properties hand both back. None of them checks, copies or changes what it is given.
 */
using System;

namespace DevExpress.SolriNex.Formatting.Core
{
    public partial class BlankLinesOptionWithInfo
    {
        /// <summary>
        /// Keeps the option and its info exactly as passed, null included. Option and Info simply
        /// return those stored values.
        /// </summary>
        public BlankLinesOptionWithInfo(BlankLinesOption option, FormattingOptionInfo info)
        {
            this.option = option;
            this.info = info;
        }

        public BlankLinesOption Option => option;

        public FormattingOptionInfo Info => info;
    }

    public partial class BracesOptionWithInfo
    {
        public BracesOptionWithInfo(BracesOption option, FormattingOptionInfo info)
        {
            this.option = option;
            this.info = info;
        }

        public BracesOption Option => option;

        public FormattingOptionInfo Info => info;
    }

    public partial class OtherOptionWithInfo
    {
        public OtherOptionWithInfo(OtherOption option, FormattingOptionInfo info)
        {
            this.option = option;
            this.info = info;
        }

        public OtherOption Option => option;

        public FormattingOptionInfo Info => info;
    }

    public partial class SpacesOptionWithInfo
    {
        public SpacesOptionWithInfo(SpacesOption option, FormattingOptionInfo info)
        {
            this.option = option;
            this.info = info;
        }

        public SpacesOption Option => option;

        public FormattingOptionInfo Info => info;
    }

    public partial class WrappingOptionWithInfo
    {
        /// <summary>
        /// Follows the same pattern as the other four classes, so a change to one class's
        /// constructor or getters is usually needed in all five.
        /// </summary>
        public WrappingOptionWithInfo(WrappingOption option, FormattingOptionInfo info)
        {
            this.option = option;
            this.info = info;
        }

        public WrappingOption Option => option;

        public FormattingOptionInfo Info => info;
    }
}
