/*
 * Holds two sets of info strings from one pick; the view model joins them.
 */
using System.Collections.Generic;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    public class PickResult {
		public IEnumerable<string> HitTestElementTestInfos { get; set; }
        public IEnumerable<string> RenderTemplateTestInfos { get; set; }
    }
}
