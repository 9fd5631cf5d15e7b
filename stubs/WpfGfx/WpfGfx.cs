// Stand-in for the host's patched native WPF renderer (a wpfgfx build that reads the theme palette),
// which the preview add-in loads in place of the original one and feeds with the edited colours.
// A renderer is not rebuilt here: Init accepts the paths the host gives and ApplyColors has no
// renderer to feed, so the add-in's code runs its course.
namespace DevExpress.Garsator.ThemeDesigner.ThemeEditor.NET.Workers {
    public static class WpfGfx {
        public static bool Init(string wpfGfxPath, string wpfGfxOrigPath) {
            return true;
        }

        public static void ApplyColors(uint[] colors) {
        }
    }
}
