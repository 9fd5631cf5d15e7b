/*
 * Adds two save prompt flags to the inherited file-dialog options, restores their defaults on
 * reset, and passes every option to each new accept behavior, while the accept button gets the
 * localized Save caption.
 */
namespace DevExpress.Garsator.Dialogs {
	using System.ComponentModel;
	using DevExpress.Dialogs.Core.Localization;
	using DevExpress.Dialogs.Core.View.Behaviors;

    /// <summary>
    /// Saves one file. The prompt flags go to the accept behavior, which asks before replacing an
    /// existing file or creating a new one.
    /// </summary>
    internal sealed class SaveFileDialogController : FileDialogController {
		[DefaultValue(false)]
		public bool CreatePrompt { get; set; }
		[DefaultValue(true)]
		public bool OverwritePrompt { get; set; }
		/// <summary>
		/// Base settings reset first, then the two flags return to the values their DefaultValue
		/// attributes declare.
		/// </summary>
		internal override void ResetProperties() {
			base.ResetProperties();
			CreatePrompt = false;
			OverwritePrompt = true;
		}
		internal override IViewTargetBehavior CreateTargetBehavior() {
			// The options are copied when the behavior is built, but the handle and the filter are
			// read through getters each time the behavior asks for them.
			return new SaveFileDialogViewTargetBehavior {
				MessagesProviderGetter = () => Handle,
				DialogCaption = DialogsLocalizer.GetString(DialogsStringId.DialogCaption),
				DereferenceLinks = DereferenceLinks,
				CheckPathExists = CheckPathExists,
				CheckFileExists = CheckFileExists,
				AddExtension = AddExtension,
				ValidateNames = ValidateNames,
				DefaultExt = DefaultExt,
				FilterInfoGetter = () => ShellModel.ViewController.Filter,
				CreatePrompt = CreatePrompt,
				OverwritePrompt = OverwritePrompt
			};
		}
		internal override string GetAcceptButtonName() {
			return DialogsLocalizer.GetString(DialogsStringId.SaveButton);
		}
    }
}
