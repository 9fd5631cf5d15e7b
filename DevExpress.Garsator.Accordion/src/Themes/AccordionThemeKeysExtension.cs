using System.Windows;
using DevExpress.Garsator.Bars;
using DevExpress.Garsator.Utils.Themes;
#if !SILVERLIGHT
namespace DevExpress.Garsator.Accordion.Themes {
    public class AccordionThemeKeysExtension : ThemeKeyExtensionBase<AccordionThemeKeys>
    {
    }
}
#endif
