// Stand-in for the outside framework's export library (namespace Export): the clipboard format options.
using DevExpress.Utils;

namespace DevExpress.Export {
	public enum ClipboardMode { Default, PlainText, Formatted }
	public class ClipboardOptions {
		public ClipboardOptions(bool allowFormattedMode) {
			ClipboardMode = allowFormattedMode ? ClipboardMode.Formatted : ClipboardMode.PlainText;
		}
		public DefaultBoolean AllowCsvFormat { get; set; }
		public DefaultBoolean AllowExcelFormat { get; set; }
		public DefaultBoolean AllowHtmlFormat { get; set; }
		public DefaultBoolean AllowRtfFormat { get; set; }
		public DefaultBoolean AllowTxtFormat { get; set; }
		public ClipboardMode ClipboardMode { get; set; }
		public DefaultBoolean CopyColumnHeaders { get; set; }
	}
}
