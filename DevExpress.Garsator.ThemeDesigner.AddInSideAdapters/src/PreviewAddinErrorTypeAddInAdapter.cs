/*
 * Maps the preview add-in error type between its view and contract enums, either as single values
 * or as whole arrays. Single values are converted by a numeric cast. Arrays are copied element by
 * element into a new array of the same length, and null arrays stay null.
 */
using System.AddIn.Pipeline;

namespace DevExpress.Garsator.ThemeDesigner.AddInSideAdapters {
	public class PreviewAddinErrorTypeAddInAdapter {
        internal static AddInViews.PreviewAddinErrorType ContractToViewAdapter(Contracts.PreviewAddinErrorType contract) {
			// The cast keeps the underlying number, not the member name, so both enums must give
			// matching members the same values. A value defined on only one side still passes
			// through as a bare number.
			return (AddInViews.PreviewAddinErrorType)contract;
        }

		internal static Contracts.PreviewAddinErrorType ViewToContractAdapter(AddInViews.PreviewAddinErrorType view) {
			return (Contracts.PreviewAddinErrorType)view;
		}
	}

	public class PreviewAddinErrorTypeArrayAddInAdapter {
        /// <summary>
        /// Returns a new array of the same length with each element converted through the
        /// single-value adapter. An empty input gives an empty array.
        /// </summary>
        public static AddInViews.PreviewAddinErrorType[] ContractToViewAdapter(Contracts.PreviewAddinErrorType[] contract) {
			if (contract == null)   {
                return null;
            }

			AddInViews.PreviewAddinErrorType[] result = new AddInViews.PreviewAddinErrorType[contract.Length];
            for (int i = 0; i < contract.Length; i++) {
                result[i] = PreviewAddinErrorTypeAddInAdapter.ContractToViewAdapter(contract[i]);
            }

			return result;
        }

        /// <summary>
        /// Mirrors the contract-to-view array conversion: null gives null, and otherwise each
        /// element is cast into a fresh array of equal length.
        /// </summary>
        public static Contracts.PreviewAddinErrorType[] ViewToContractAdapter(AddInViews.PreviewAddinErrorType[] view) {
			if (view == null) {
                return null;
            }

			Contracts.PreviewAddinErrorType[] result = new Contracts.PreviewAddinErrorType[view.Length];
            for (int i = 0; i < view.Length; i++) {
                result[i] = PreviewAddinErrorTypeAddInAdapter.ViewToContractAdapter(view[i]);
            }

			return result;
		}
	}
}
