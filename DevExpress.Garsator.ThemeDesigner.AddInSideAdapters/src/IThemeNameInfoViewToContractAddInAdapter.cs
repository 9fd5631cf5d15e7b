/*
 * Exposes a theme name info view as a contract. Both name properties are read from the view on
 * each access. ContractBase supplies the contract lifetime plumbing.
 */
using System.AddIn.Pipeline;
using DevExpress.Garsator.ThemeDesigner.Contracts;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
    public class IThemeNameInfoViewToContractAddInAdapter : ContractBase, IThemeNameInfo {
        AddInViews.IThemeNameInfo _view;

        public IThemeNameInfoViewToContractAddInAdapter(AddInViews.IThemeNameInfo view) {
            this._view = view;
        }

        public string Name {
            get {
                return _view.Name;
            }
        }

        public string FullName {
            get {
                return _view.FullName;
            }
        }

        /// <summary>
        /// Used by the static adapter to return the original view.
        /// </summary>
        internal AddInViews.IThemeNameInfo GetSourceView() {
            return _view;
        }
    }
}
