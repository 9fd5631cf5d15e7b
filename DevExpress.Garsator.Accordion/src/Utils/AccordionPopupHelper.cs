/*
 * Size arithmetic for an accordion popup: content size padded by an offset on both sides, a
 * minimum size grown to fit content with the height capped, and a minimum width of at least the
 * content width.
 */
using System;
using System.Windows;
using DevExpress.Garsator.Core;

namespace DevExpress.Garsator.Accordion.Utils {
    public static class AccordionPopupHelper {
        public static Size CalculatePopupContentSize(Point actualContentOffset, Size actualContentSize) {
            // The offset is counted on both sides, so content of 100x50 with an offset of (4,2)
            // gives 108x54.
            return new Size(actualContentSize.Width + 2 * actualContentOffset.X, actualContentSize.Height + 2 * actualContentOffset.Y);
        }
        public static Size CalculatePopupMinSize(Size contentSize, Size popupDefaultSize, Size popupMinSize, double popupMaxHeight) {
            double popupContentWidth = contentSize.Width;
            double popupContentHeight = contentSize.Height;
            Size minSize = popupMinSize;
            // The width grows to the content width only when the content is wider than the default
            // width. Otherwise the given minimum width is kept.
            if(popupContentWidth > popupDefaultSize.Width)
                minSize.Width = popupContentWidth;
            // For example, content height 300 with default 200, minimum 100 and maximum 250 gives
            // 250. Content height 150 keeps the minimum of 100, because it does not exceed the
            // default.
            if(popupContentHeight > popupDefaultSize.Height && popupContentHeight > popupMinSize.Height)
                minSize.Height = popupContentHeight < popupMaxHeight ? popupContentHeight : popupMaxHeight;
            return minSize;
        }
        public static double CalculatePopupMinWidth(Size contentSize, double popupWidth) {
            return Math.Max(contentSize.Width, popupWidth);
        }
    }

}
