/*
 * Converts theme name info between its view and contract forms. Null maps to null. An adapter of
 * the opposite direction that lives in this app domain is unwrapped to its source. Anything else
 * is wrapped, so round trips do not stack adapters.
 */
using System;
using DevExpress.Garsator.ThemeDesigner.Contracts;
using System.Runtime.Remoting;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
	public class IThemeNameInfoAddInAdapter {
        internal static AddInViews.IThemeNameInfo ContractToViewAdapter(IThemeNameInfo contract) {
			if (contract == null) {
                return null;
            }

			// Remote proxies are never cast, and only this exact adapter type is unwrapped.
			if (!RemotingServices.IsObjectOutOfAppDomain(contract) && contract.GetType().Equals(typeof(IThemeNameInfoViewToContractAddInAdapter))) {
                return ((IThemeNameInfoViewToContractAddInAdapter)contract).GetSourceView();
            }

			return new IThemeNameInfoContractToViewAddInAdapter(contract);
        }

        internal static IThemeNameInfo ViewToContractAdapter(AddInViews.IThemeNameInfo view) {
			if (view == null) {
                return null;
            }

			if (view.GetType().Equals(typeof(IThemeNameInfoContractToViewAddInAdapter))) {
                return ((IThemeNameInfoContractToViewAddInAdapter)view).GetSourceContract();
            }

			return new IThemeNameInfoViewToContractAddInAdapter(view);
        }
    }
}
