using System.Windows;
using DevExpress.Garsator.Bars;
using DevExpress.Garsator.Utils.Themes;

#if !SL
namespace DevExpress.Garsator.Accordion.Themes {
    public class AccordionItemThemeKeysExtension : ThemeKeyExtensionBase<AccordionItemThemeKeys>
    {
    }
}
#endif
