/*
 * Specializes the shared string-id converter for dialog string ids, taking text from whichever
 * dialogs localizer is currently active.
 */
using DevExpress.Dialogs.Core.Localization;
using DevExpress.Garsator.Core;
namespace DevExpress.Garsator.Dialogs.Converters {
    public class DialogStringIdConverter : StringIdConverter<DialogsStringId> {
        protected override DevExpress.Utils.Localization.XtraLocalizer<DialogsStringId> Localizer {
            get { return DialogsLocalizer.Active; }
        }
    }
}
