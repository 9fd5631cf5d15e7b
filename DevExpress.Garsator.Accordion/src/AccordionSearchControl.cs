/*
 * Search box that hands keyboard focus to the accordion's selected item. This happens when Down or
 * Tab is pressed with no modifiers, while an accordion view is present and the editor's popup is
 * closed.
 */
using DevExpress.Garsator.Editors;
using System.Windows.Input;
using System.Windows;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Editors.Helpers;
namespace DevExpress.Garsator.Accordion {
    public class AccordionSearchControl : SearchControl {
        AccordionView View { get { return AccordionView.GetCurrentView(this); } }
        protected override void OnPreviewKeyDown(KeyEventArgs e) {
            base.OnPreviewKeyDown(e);
            if(View == null || !ModifierKeysHelper.NoModifiers(ModifierKeysHelper.GetKeyboardModifiers(e)))
                return;
            PopupBaseEdit editor = GetEditorControl() as PopupBaseEdit;
            if(e.Key == Key.Down || e.Key == Key.Tab)
                if(editor == null || !editor.IsPopupOpen) {
                    View.Accordion.SetFocusOnSelectedItem();
                    e.Handled = true;
                }
        }
    }
}
