/*
 * Folder browser controller that adds a new-folder button flag and a description. Each time
 * results are updated, it copies ResultDirectory into InitialDirectory, so the next showing starts
 * in the last chosen folder.
 */
namespace DevExpress.Garsator.Dialogs {
	using System.ComponentModel;
	using DevExpress.Dialogs.Core.Localization;

    internal class FolderBrowserDialogController : DialogControllerBase {
		[DefaultValue(true)]
		public bool ShowNewFolderButton { get; set; }
		[DefaultValue("")]
		public string Description { get; set; }
		internal override void ResetProperties() {
			base.ResetProperties();
			ShowNewFolderButton = true;
			Description = string.Empty;
		}
		internal override void UpdateProperties() {
			base.UpdateProperties();
			InitialDirectory = ResultDirectory;
		}
		internal override string GetAcceptButtonName() {
			return DialogsLocalizer.GetString(DialogsStringId.FolderBrowser_OK);
		}
    }
}
