/*
 * Builds breadcrumb-specific bar items, links and link controls on top of the bar framework, and a
 * layout panel that sizes and places a breadcrumb button. Each item's static constructor registers
 * factories that map the item to its link type and the link to its link-control type, so an item
 * placed in a bar gets the matching control. Those controls first let the base class lay out their
 * panel and then adjust it through BarItemsHelper: vertical margins are cleared, crumb buttons get
 * a fixed height and shifted content margin, and under one theme the normal font brush is
 * replaced. BreadCrumbItemLayoutPanel replaces measure and arrange so content fills the left and
 * an optional arrow sits at the right edge, with one or two borders and a touch splitter placed
 * around them.
 */
namespace DevExpress.Garsator.Dialogs.Controls {
    using DevExpress.Garsator.Bars;
    public class BreadCrumbButtonItem : BarButtonItem {
        /// <summary>
        /// Runs once before the type is first used; it turns off lightweight templates by default
        /// for this item type and maps the item to BreadCrumbButtonItemLink and that link to
        /// BreadCrumbButtonItemLinkControl.
        /// </summary>
        static BreadCrumbButtonItem() {
            BarItem.UseLightweightTemplatesProperty.OverrideMetadata(typeof(BreadCrumbButtonItem), new System.Windows.FrameworkPropertyMetadata(false));
            BarItemLinkCreator.Default.RegisterObject(typeof(BreadCrumbButtonItem), typeof(BreadCrumbButtonItemLink), x => new BreadCrumbButtonItemLink());
            BarItemLinkControlCreator.Default.RegisterObject(typeof(BreadCrumbButtonItemLink), typeof(BreadCrumbButtonItemLinkControl), x => new BreadCrumbButtonItemLinkControl());
        }

        public BreadCrumbButtonItem() {
            // Sets the inherited field to false as well, alongside the metadata default overridden
            // in the static constructor.
            useLightweightTemplatesEntry = false;
        }
    }

    public class BreadCrumbButtonItemLink : BarButtonItemLink {
    }

    public class BreadCrumbButtonItemLinkControl : BarButtonItemLinkControl {
        /// <summary>
        /// Base layout runs first, then the panel's top and bottom margins are set to zero while
        /// left and right are kept.
        /// </summary>
        protected override void UpdateLayoutPanel() {
            base.UpdateLayoutPanel();
            BarItemsHelper.UpdateLayoutPanelMargin(LayoutPanel);
        }
    }

    public class BreadCrumbCrumbButtonItem : BreadCrumbButtonItem {
        /// <summary>
        /// Maps this derived item to its own link and link-control types, so crumb items get
        /// BreadCrumbCrumbButtonItemLinkControl rather than the control registered for the base
        /// item.
        /// </summary>
        static BreadCrumbCrumbButtonItem() {
            BarItemLinkCreator.Default.RegisterObject(typeof(BreadCrumbCrumbButtonItem), typeof(BreadCrumbCrumbButtonItemLink), x => new BreadCrumbCrumbButtonItemLink());
            BarItemLinkControlCreator.Default.RegisterObject(typeof(BreadCrumbCrumbButtonItemLink), typeof(BreadCrumbCrumbButtonItemLinkControl), x => new BreadCrumbCrumbButtonItemLinkControl());
        }
    }

    public class BreadCrumbCrumbButtonItemLink : BreadCrumbButtonItemLink {
    }

    public class BreadCrumbCrumbButtonItemLinkControl : BreadCrumbButtonItemLinkControl {
        /// <summary>
        /// Overrides the default style key so the control looks up a style keyed on its own type.
        /// </summary>
        static BreadCrumbCrumbButtonItemLinkControl() {
            DevExpress.Mvvm.UI.Native.DependencyPropertyRegistrator<BreadCrumbCrumbButtonItemLinkControl>.New()
                .OverrideDefaultStyleKey();
        }
        /// <summary>
        /// The base call already runs the margin update from BreadCrumbButtonItemLinkControl, so a
        /// crumb panel ends up with zero vertical margins, a fixed height and a content margin
        /// shifted up by one unit.
        /// </summary>
        protected override void UpdateLayoutPanel() {
            base.UpdateLayoutPanel();
            BarItemsHelper.UpdateLayoutPanelHeightInBreadCrumb(LayoutPanel);
            BarItemsHelper.UpdateLayoutPanelContentMarginInBreadCrumb(LayoutPanel);
        }
        /// <summary>
        /// Sealed so derived controls cannot skip the correction; the base font settings are
        /// applied first and only then is the normal brush replaced.
        /// </summary>
        protected sealed override void UpdateLayoutPanelFontSettingsByContainerType() {
            base.UpdateLayoutPanelFontSettingsByContainerType();
            if (BarItemsHelper.ShouldCorrectLayoutPanelContentFontSettings(LayoutPanel)) {
                BarItemsHelper.CorrectLayoutPanelContentFontSetting(LayoutPanel);
            }
        }
    }

    public class BreadCrumbSubItem : BarSubItem {
        static BreadCrumbSubItem() {
            BarItem.UseLightweightTemplatesProperty.OverrideMetadata(typeof(BreadCrumbSubItem), new System.Windows.FrameworkPropertyMetadata(false));
            BarItemLinkCreator.Default.RegisterObject(typeof(BreadCrumbSubItem), typeof(BreadCrumbSubItemLink), x => new BreadCrumbSubItemLink());
            BarItemLinkControlCreator.Default.RegisterObject(typeof(BreadCrumbSubItemLink), typeof(BreadCrumbSubItemLinkControl), x => new BreadCrumbSubItemLinkControl());
        }

        public BreadCrumbSubItem() {
            useLightweightTemplatesEntry = false;
        }
    }

    public class BreadCrumbSubItemLink : BarSubItemLink {
    }

    public class BreadCrumbSubItemLinkControl : BarSubItemLinkControl {
        protected override void UpdateLayoutPanel() {
            base.UpdateLayoutPanel();
            BarItemsHelper.UpdateLayoutPanelMargin(LayoutPanel);
        }
    }

    public class BreadCrumbItemLayoutPanel : BarItemLayoutPanel {
        /// <summary>
        /// Returns arrow size plus content size plus CommonMargin. Example: arrow 10x16 with
        /// ActualArrowMargin 2 on every side gives 14 wide and 20 high; with 100 available the
        /// content is offered 86, and if it wants 40x18 the width is 54 and the height max(20, 18)
        /// = 20; a CommonMargin of 1 on each side yields 56x22.
        /// </summary>
        protected override System.Windows.Size MeasureButton(System.Windows.Size availableSize) {
            CalculateActualMargins();
            double buttonHeight = 0, buttonWidth = 0;
            if(ActualShowArrow) {
                // Measured with infinite space so the arrow reports its natural size, which
                // reserves its width before content is measured.
                ElementArrowControl.Measure(DevExpress.Garsator.Core.Native.SizeHelper.Infinite);
                buttonHeight = ((double)System.Math.Max(buttonHeight, ElementArrowControl.DesiredSize.Height + GetTopBottom(ActualArrowMargin)));
                buttonWidth += (ElementArrowControl.DesiredSize.Width + GetLeftRight(ActualArrowMargin));
            }
            // The content is offered only the width left after the arrow, clamped so it never goes
            // negative.
            ContentDesiredSize = (MeasureContents(new System.Windows.Size((double)System.Math.Max(0, availableSize.Width - buttonWidth), availableSize.Height)));
            buttonWidth += ContentDesiredSize.Width;
            buttonHeight = ((double)System.Math.Max(buttonHeight, ContentDesiredSize.Height));
            ContentAndGlyphDesiredSize = (new System.Windows.Size(buttonWidth, buttonHeight));
            // The splitter and borders are measured so their desired sizes exist for arrange, but
            // they add nothing to the returned size.
            if(ActualShowTouchSplitter) {
                ElementTouchSplitterTransformPanel.Measure(DevExpress.Garsator.Core.Native.SizeHelper.Infinite);
            }
            if(FirstBorderShowing) {
                ElementFirstBorderControl.Measure(DevExpress.Garsator.Core.Native.SizeHelper.Infinite);
            }
            if(SecondBorderShowing) {
                ElementSecondBorderControl.Measure(DevExpress.Garsator.Core.Native.SizeHelper.Infinite);
            }
            buttonWidth += GetLeftRight(CommonMargin);
            buttonHeight += GetTopBottom(CommonMargin);
            return new System.Windows.Size(buttonWidth, buttonHeight);
        }
        /// <summary>
        /// Removes CommonMargin from the final size, pins the arrow to the right and centers it
        /// vertically, gives the rest to the content, then places borders and the splitter over the
        /// full resultSize.
        /// </summary>
        protected override System.Windows.Size ArrangeButton(System.Windows.Size finalSize) {
            BeginArrange();
            System.Windows.Size resultSize = finalSize;
            System.Windows.Point arrowPoint = new System.Windows.Point();
            System.Windows.Point endArrowPoint = new System.Windows.Point();
            finalSize.Height = (double)System.Math.Max(0, finalSize.Height - GetTopBottom(CommonMargin));
            finalSize.Width = (double)System.Math.Max(0, finalSize.Width - GetLeftRight(CommonMargin));
            System.Windows.Size arrangeSize = new System.Windows.Size();
            if(ActualShowArrow) {
                new System.Windows.Size(System.Math.Max(0, GetLeftRight(ActualArrowMargin) + ElementArrowControl.DesiredSize.Width), GetTopBottom(ActualArrowMargin) + ElementArrowControl.DesiredSize.Height);
            }
            // Content always starts at the left edge; when the arrow is shown, its width plus
            // margins is taken from the content width, clamped at zero.
            arrowPoint = new System.Windows.Point(0, 0);
            arrangeSize = finalSize;
            if(ActualShowArrow) {
                // Example: final height 20, arrow height 16 and arrow margins top 1 and bottom 1
                // give Y = (20 - 16 - 2) / 2 + 1 = 2.
                endArrowPoint.Y = ((finalSize.Height - ElementArrowControl.DesiredSize.Height - GetTopBottom(ActualArrowMargin)) / 2) + ActualArrowMargin.Top;
                endArrowPoint.X = finalSize.Width - ElementArrowControl.DesiredSize.Width - ActualArrowMargin.Right;
                arrangeSize.Width = (double)System.Math.Max(arrangeSize.Width - (ElementArrowControl.DesiredSize.Width + GetLeftRight(ActualArrowMargin)), 0);
            }
            // Sizes above were computed inside CommonMargin, so both points are shifted by its
            // left and top before anything is placed.
            arrowPoint.X += CommonMargin.Left;
            endArrowPoint.X += CommonMargin.Left;
            arrowPoint.Y += CommonMargin.Top;
            endArrowPoint.Y += CommonMargin.Top;
            if(ActualShowArrow) {
                ArrangeElement(ElementArrowControl, new System.Windows.Rect(endArrowPoint, ElementArrowControl.DesiredSize));
            }
            ArrangeContents(arrowPoint, arrangeSize);
            // In this case a single border covers the whole result rectangle.
            if(FirstBorderShowing) {
                if(!SecondBorderShowing || !ShowArrow) {
                    ArrangeElement(ElementFirstBorderControl, new System.Windows.Rect(new System.Windows.Point(), resultSize));
                }
            }
            System.Windows.Point firstFromPoint = new System.Windows.Point();
            System.Windows.Point secondFromPoint = new System.Windows.Point();
            System.Windows.Size firstToSize = new System.Windows.Size();
            System.Windows.Size secondToSize = new System.Windows.Size();
            // Splits the result into a content region and an arrow strip that also takes
            // CommonMargin.Right. Example: width 60, arrow 10, arrow margins 2 and 2, CommonMargin
            // left 1 and right 1: the strip is 10 + 4 + 1 = 15 wide at X = 60 - 10 - 4 - 1 = 45,
            // and the first region is 45 wide. If the arrow is hidden these sizes stay zero.
            if(ActualShowArrow) {
                firstFromPoint.X = 0;
                secondFromPoint.X = resultSize.Width - ElementArrowControl.DesiredSize.Width - GetLeftRight(ActualArrowMargin) - CommonMargin.Left;
                firstFromPoint.Y = 0;
                secondFromPoint.Y = 0;
                firstToSize.Height = resultSize.Height;
                secondToSize.Height = resultSize.Height;
                secondToSize.Width = ElementArrowControl.DesiredSize.Width + GetLeftRight(ActualArrowMargin) + CommonMargin.Right;
                firstToSize.Width = System.Math.Max(0, resultSize.Width - secondToSize.Width);
            }
            if(FirstBorderShowing && SecondBorderShowing && ShowArrow) {
                ArrangeElement(ElementFirstBorderControl, new System.Windows.Rect(firstFromPoint, firstToSize));
                ArrangeElement(ElementSecondBorderControl, new System.Windows.Rect(secondFromPoint, secondToSize));
            }
            // The splitter is centered on the edge of the first region: a full-height strip for
            // left or right alignment, otherwise a full-width strip. Example: first region 45 wide
            // and splitter 6 wide gives left 45 - 3 = 42.
            if(ActualShowTouchSplitter) {
                var touchSplitterWidth = ElementTouchSplitterTransformPanel.DesiredSize.Width;
                var touchSplitterHeight = ElementTouchSplitterTransformPanel.DesiredSize.Height;
                var leftPosition = firstToSize.Width - System.Math.Round(touchSplitterWidth / 2);
                var topPosition = firstToSize.Height - System.Math.Round(touchSplitterHeight / 2);
                var touchSplitterRect = ContentAndGlyphToArrowAlignment == System.Windows.Controls.Dock.Left ||
                                        ContentAndGlyphToArrowAlignment == System.Windows.Controls.Dock.Right
                    ? new System.Windows.Rect(leftPosition, 0, touchSplitterWidth, resultSize.Height)
                    : new System.Windows.Rect(0, topPosition, resultSize.Width, touchSplitterHeight);
                ArrangeElement(ElementTouchSplitterTransformPanel, touchSplitterRect);
            }
            EndArrange();
            return resultSize;
        }
        /// <summary>
        /// Returns an empty size when no content is shown; otherwise content is measured inside
        /// both margins, which are then added back to its desired size.
        /// </summary>
        protected override System.Windows.Size MeasureContents(System.Windows.Size measureSize) {
            if(!ShowAnyContent) {
                return new System.Windows.Size();
            }
            System.Windows.FrameworkElement content = ElementContent;
            double marginsWidth = GetLeftRight(ContentMargin) + GetLeftRight(ActualCommonContentMargin);
            double marginsHeight = GetTopBottom(ContentMargin) + GetTopBottom(ActualCommonContentMargin);
            content.Measure(new System.Windows.Size(System.Math.Max(0, measureSize.Width - marginsWidth), System.Math.Max(0, measureSize.Height - marginsHeight)));
            return new System.Windows.Size(content.DesiredSize.Width + marginsWidth, content.DesiredSize.Height + marginsHeight);
        }
        protected override void ArrangeContents(System.Windows.Point startPoint, System.Windows.Size availableSize) {
            if(!ShowAnyContent) {
                return;
            }
            // After removing ActualCommonContentMargin, the content is stretched to the available
            // width only when this panel's HorizontalAlignment is Stretch, and is always centered
            // vertically. Example: available height 20, content 16, ContentMargin top and bottom 0
            // gives Y offset (20 - 16) / 2 = 2.
            double fromX = startPoint.X + ActualCommonContentMargin.Left;
            double fromY = startPoint.Y + ActualCommonContentMargin.Top;
            availableSize.Width = System.Math.Max(0, availableSize.Width - GetLeftRight(ActualCommonContentMargin));
            availableSize.Height = System.Math.Max(0, availableSize.Height - GetTopBottom(ActualCommonContentMargin));
            System.Windows.FrameworkElement content = ElementContent;
            System.Windows.Size contentArrangeSize = HorizontalAlignment == System.Windows.HorizontalAlignment.Stretch ?
                new System.Windows.Size(System.Math.Max(availableSize.Width - GetLeftRight(ContentMargin), 0), content.DesiredSize.Height) :
                content.DesiredSize;
            ArrangeElement(content, new System.Windows.Rect(new System.Windows.Point(fromX + ContentMargin.Left, fromY + ((availableSize.Height - contentArrangeSize.Height - GetTopBottom(ContentMargin))) / 2 + ContentMargin.Top), contentArrangeSize));
        }
    }

    static class BarItemsHelper {
        public static void UpdateLayoutPanelMargin(BarItemLayoutPanel panel) {
            panel.Margin = new System.Windows.Thickness(panel.Margin.Left, 0d, panel.Margin.Right, 0);
        }
        public static void UpdateLayoutPanelHeightInBreadCrumb(BarItemLayoutPanel panel) {
            // Example: 18 without touch and 36 with touch; setting MinHeight, MaxHeight and Height
            // together pins the panel to exactly that value.
            int panelHeight = 18;
            panelHeight *= Dialogs.Converters.PlatformHelper.IsTouchEnabled(panel) ? 2 : 1;
            panel.MaxHeight = panel.MinHeight = panel.Height = panelHeight;
        }
        public static void UpdateLayoutPanelContentMarginInBreadCrumb(BarItemLayoutPanel panel) {
            // Top of -1 moves the content up by one unit and bottom is 0, while left and right are
            // kept.
            panel.ContentMargin = new System.Windows.Thickness(panel.ContentMargin.Left, -1, panel.ContentMargin.Right, 0);
        }
        public static bool ShouldCorrectLayoutPanelContentFontSettings(BarItemLayoutPanel panel) {
            // False for a null panel; true only while the application theme matches that one theme
            // name.
            return panel != null && Core.ThemeManager.ActualApplicationThemeName == Core.Theme.Office2016DarkGraySE.Name;
        }
        public static void CorrectLayoutPanelContentFontSetting(BarItemLayoutPanel panel) {
            // Builds a new settings object that copies every other value from the current settings
            // and only replaces Normal with a fixed opaque color, then assigns it as a whole.
            var panelFontSettings = new FontSettings() {
                Normal = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0xFF, 0x26, 0x26, 0x26)),
                Hover = panel.ContentFontSettings.Hover,
                Pressed = panel.ContentFontSettings.Pressed,
                Disabled = panel.ContentFontSettings.Disabled,
                HoverChecked = panel.ContentFontSettings.HoverChecked,
                Checked = panel.ContentFontSettings.Checked,
                Family = panel.ContentFontSettings.Family,
                Weight = panel.ContentFontSettings.Weight,
                Size = panel.ContentFontSettings.Size
            };
            panel.ContentFontSettings = panelFontSettings;
        }
    }
}
