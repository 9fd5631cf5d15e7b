namespace DevExpress.Garsator.Dialogs {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.Dialogs.Core.View;

    /// <summary>
    /// Maps the view mode slider to view modes and icon sizes. The slider runs from 0 at the bottom
    /// to Maximum at the top, with one tick per mode, top to bottom: huge, large, medium and small
    /// icons, list, details, tiles and content. Between the icon ticks the icon size changes
    /// smoothly; below them the value snaps to the nearest mode.
    /// </summary>
    internal class ViewModeChooserHelper {
        static readonly ViewMode[] Modes = { ViewMode.IconsHuge, ViewMode.IconsLarge, ViewMode.IconsMedium, ViewMode.IconsSmall,
            ViewMode.List, ViewMode.FilesAndDirectoriesDetails, ViewMode.Tiles, ViewMode.Content };
        static readonly int[] IconSizes = { 256, 96, 48, 16 };
        static readonly ViewMode[] ToggleOrder = { ViewMode.IconsLarge, ViewMode.List, ViewMode.FilesAndDirectoriesDetails, ViewMode.Tiles, ViewMode.Content };

        public ViewModeChooserHelper(double maximum) {
            Maximum = maximum;
        }
        public double Maximum { get; private set; }

        double GetTick(int index) {
            return Maximum * (Modes.Length - 1 - index) / (Modes.Length - 1);
        }
        public IEnumerable<double> GetTicks() {
            return Enumerable.Range(0, Modes.Length).Select(GetTick);
        }
        bool IsInIconsRange(double value) {
            return value >= GetTick(IconSizes.Length - 1);
        }
        int GetNearestTickIndex(double value) {
            return Enumerable.Range(0, Modes.Length).OrderBy(i => Math.Abs(GetTick(i) - value)).First();
        }
        public ViewMode GetTickValueViewMode(double value) {
            if(IsInIconsRange(value))
                return ViewHelper.GetIcon_IconModeBySize(GetTickValueIconSize(value));
            return Modes[GetNearestTickIndex(value)];
        }
        /// <summary>
        /// Between two icon ticks the size is interpolated, e.g. halfway from medium (48) to large
        /// (96) gives 72; the other modes' ticks give their own size, e.g. 48 for tiles.
        /// </summary>
        public int GetTickValueIconSize(double value) {
            if(Maximum <= 0)
                return IconSizes[IconSizes.Length - 1];
            if(!IsInIconsRange(value))
                return ViewHelper.GetIconSize(Modes[GetNearestTickIndex(value)]);
            for(int i = 0; i < IconSizes.Length - 1; i++) {
                double upper = GetTick(i), lower = GetTick(i + 1);
                if(value >= lower)
                    return (int)Math.Round(IconSizes[i + 1] + (IconSizes[i] - IconSizes[i + 1]) * (Math.Min(value, upper) - lower) / (upper - lower));
            }
            return IconSizes[IconSizes.Length - 1];
        }
        public double GetViewModeTickValue(ViewMode mode) {
            int index = Array.IndexOf(Modes, mode);
            return GetTick(index < 0 ? Array.IndexOf(Modes, ViewMode.FilesAndDirectoriesDetails) : index);
        }
        /// <summary>
        /// For an icon mode the tick follows the icon size; other modes sit on their own tick.
        /// </summary>
        public double GetIconSizeTick(ViewMode mode, int iconSize) {
            int index = Array.IndexOf(Modes, mode);
            if(index < 0 || index >= IconSizes.Length)
                return GetViewModeTickValue(mode);
            int size = Math.Max(IconSizes[IconSizes.Length - 1], Math.Min(IconSizes[0], iconSize));
            for(int i = 0; i < IconSizes.Length - 1; i++) {
                if(size >= IconSizes[i + 1])
                    return GetTick(i + 1) + (GetTick(i) - GetTick(i + 1)) * (size - IconSizes[i + 1]) / (IconSizes[i] - IconSizes[i + 1]);
            }
            return GetTick(IconSizes.Length - 1);
        }
        /// <summary>
        /// The chooser's button steps through large icons, list, details, tiles and content; any
        /// other icon size counts as large icons.
        /// </summary>
        public static ViewMode ToggleViewMode(ViewMode mode) {
            int index = Array.IndexOf(ToggleOrder, mode);
            return ToggleOrder[(Math.Max(index, 0) + 1) % ToggleOrder.Length];
        }
    }
}
