/*
 * Adapts an accordion's search panel to one virtual column. The search panel passes its text and
 * criteria through UpdateFilter. The criteria are compiled into a predicate over a small wrapper
 * whose only property holds a string. PassesFilter then tests any string by wrapping it the same
 * way. A new predicate raises FilterChanged so listeners can filter again. AccordionNode records
 * one item's parent, level and child lists in the tree kept by the data controller.
 */
using DevExpress.Data.Filtering;
using DevExpress.Garsator.Editors;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using DevExpress.Mvvm.Native;

namespace DevExpress.Garsator.Accordion.Data {
    class AccordionFilterProvider : ISearchPanelColumnProvider {
        /// <summary>
        /// Must match the wrapper's DXFilterProperty name, because criteria built for this column
        /// are compiled against that property.
        /// </summary>
        const string FilterPropertyName = "DXFilterProperty";
        static readonly string[] filterColumns = new string[] { FilterPropertyName };

        string searchText;

        public event EventHandler<EventArgs> FilterChanged;
        public bool HasFilter { get { return FilterPredicate != null; } }

        public string SearchText {
            get { return searchText; }
        }

        Func<object, bool> filterPredicate;
        /// <summary>
        /// Assigning a different delegate raises FilterChanged, but assigning the same reference
        /// does nothing.
        /// </summary>
        Func<object, bool> FilterPredicate {
            get {
                return filterPredicate;
            }
            set {
                if(!object.ReferenceEquals(filterPredicate, value)) {
                    filterPredicate = value;
                    OnFilterPredicateChanged();
                }
            }
        }

        /// <summary>
        /// With no predicate every string passes. Otherwise the text is wrapped so the compiled
        /// criteria can read it as DXFilterProperty.
        /// </summary>
        public bool PassesFilter(string searchText) {
            AccordionFilterPropertyProvider propertyProvider = new AccordionFilterPropertyProvider(searchText);
            return FilterPredicate == null ? true : FilterPredicate(propertyProvider);
        }

        Func<object, bool> GetFilterPredicate(CriteriaOperator filterCriteria) {
            return CriteriaCompiler.ToUntypedPredicate(filterCriteria, CriteriaCompilerDescriptor.Get<AccordionFilterPropertyProvider>());
        }


        void OnFilterPredicateChanged() {
            if(FilterChanged != null)
                FilterChanged(this, new EventArgs());
        }

        #region ISearchPanelColumnProvider
        IEnumerable<string> ISearchPanelColumnProvider.Columns { get { return filterColumns; } }
        #endregion
        #region ISearchPanelColumnProviderBase
        ObservableCollection<string> ISearchPanelColumnProviderBase.CustomColumns {
            get {
                // Only the fixed column list is supported, so reading or writing custom columns
                // throws NotSupportedException.
                throw new NotSupportedException();
            }
            set {
                throw new NotSupportedException();
            }
        }
        string ISearchPanelColumnProviderBase.GetSearchText() {
            return searchText;
        }
        void ISearchPanelColumnProviderBase.UpdateColumns(FilterByColumnsMode mode) {
        }
        /// <summary>
        /// The text is stored first so GetSearchText returns it. Then the predicate is recompiled,
        /// which may raise FilterChanged.
        /// </summary>
        bool ISearchPanelColumnProviderBase.UpdateFilter(string searchText, FilterCondition filterCondition, CriteriaOperator filterCriteria) {
            this.searchText = searchText;
            this.FilterPredicate = GetFilterPredicate(filterCriteria);
            return true;
        }
        #endregion

        class AccordionFilterPropertyProvider {
            public string DXFilterProperty { get; private set; }
            public AccordionFilterPropertyProvider(string text) {
                this.DXFilterProperty = text;
            }
        }
    }
    class AccordionNode {
        public readonly int ItemLevel;
        public readonly object Parent;
        /// <summary>
        /// Children is a separate storage list that the controller edits itself. BindableChildren
        /// is the source list, kept only when it is an IBindingList so its ListChanged handler can
        /// be removed later.
        /// </summary>
        public readonly IList<object> Children;
        public readonly System.ComponentModel.IBindingList BindableChildren;
        public AccordionNode(object parent, int itemLevel, System.ComponentModel.IBindingList bindableChildren, IList<object> childrenStorage) {
            this.Parent = parent;
            this.ItemLevel = itemLevel;
            this.BindableChildren = bindableChildren;
            this.Children = childrenStorage;
        }
    }
}
