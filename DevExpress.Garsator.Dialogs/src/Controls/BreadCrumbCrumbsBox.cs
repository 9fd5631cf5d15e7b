/*
 * Shows a breadcrumb path either as crumbs or as an editable path box, and switches State when
 * keyboard focus enters or leaves the path box part. Setting BreadCrumbs rebuilds SourceInfo and
 * swaps the first crumb for a BreadCrumbRootNode. CollapsedCrumbsCount then fills that root node's
 * CollapsedNodes from the crumbs after the first one. One DialogLocker links the two: a
 * BreadCrumbs change resets the count through it, and the count handler acts only when it is not
 * locked.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Garsator.Dialogs.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Garsator.Dialogs.Controls {
    [TemplatePart(Name = "PART_BreadCrumbsContainer", Type = typeof(BreadCrumbCrumbsContainer))]
    [TemplatePart(Name = "PART_BreadCrumbPathBox", Type = typeof(BreadCrumbPathBox))]
    public class BreadCrumbCrumbsBox : Control {
        private const string PART_BreadCrumbPathBox = "PART_BreadCrumbPathBox";
        private const string PART_BreadCrumbsContainer = "PART_BreadCrumbsContainer";

        /// <summary>
        /// State is read-only to callers because its setter writes through StatePropertyKey, and
        /// only the focus handlers set it.
        /// </summary>
        public static readonly DependencyProperty StateProperty;
        static readonly DependencyPropertyKey StatePropertyKey;

        public static readonly DependencyProperty BreadCrumbsProperty;
        public static readonly DependencyProperty CollapsedCrumbsCountProperty;
        public static readonly DependencyProperty SourceInfoProperty;

        static readonly DependencyPropertyKey SourceInfoPropertyKey;
        /// <summary>
        /// Guards OnCollapsedCrumbsCountChanged while OnBreadCrumbsChanged resets the count.
        /// </summary>
        private DialogLocker sourceLocker;

        static BreadCrumbCrumbsBox() {
            var dProperty = DependencyPropertyRegistrator<BreadCrumbCrumbsBox>.New()
                .RegisterReadOnly(d => d.State, out StatePropertyKey, out StateProperty, BreadCrumbsBoxState.Crumbs)
                .Register(d => d.BreadCrumbs, out BreadCrumbsProperty, (IEnumerable<BreadCrumbNode>)null, (d, _, __) => d.OnBreadCrumbsChanged())
                .Register(d => d.CollapsedCrumbsCount, out CollapsedCrumbsCountProperty, 0, (d, _, __) => d.OnCollapsedCrumbsCountChanged())
                .RegisterReadOnly(d => d.SourceInfo, out SourceInfoPropertyKey, out SourceInfoProperty, (IEnumerable<BreadCrumbNode>)null);
            dProperty.OverrideDefaultStyleKey();
        }
        public BreadCrumbCrumbsBox() {
            sourceLocker = new DialogLocker();
        }
        public BreadCrumbsBoxState State {
            get { return (BreadCrumbsBoxState)GetValue(StateProperty); }
            set { SetValue(StatePropertyKey, value); }
        }
        public IEnumerable<BreadCrumbNode> BreadCrumbs {
            get { return (IEnumerable<BreadCrumbNode>)GetValue(BreadCrumbsProperty); }
            set { SetValue(BreadCrumbsProperty, value); }
        }
        public int CollapsedCrumbsCount {
            get { return (int)GetValue(CollapsedCrumbsCountProperty); }
            set { SetValue(CollapsedCrumbsCountProperty, value); }
        }
        public IEnumerable<BreadCrumbNode> SourceInfo {
            get { return (IEnumerable<BreadCrumbNode>)GetValue(SourceInfoProperty); }
            set { SetValue(SourceInfoPropertyKey, value); }
        }

        protected BreadCrumbPathBox BreadCrumbsPathBox { get; private set; }
        protected BreadCrumbCrumbsContainer BreadCrumbsContainer { get; private set; }

        BreadCrumbRootNode RootNode { get; set; }

        void OnBreadCrumbsChanged() {
            sourceLocker.DoLockedAction(() => CollapsedCrumbsCount = 0);
            // With returns null for a null BreadCrumbs, so both null and a single crumb reach the
            // early exit, which leaves RootNode null.
            var breadCrumbs = BreadCrumbs.With(x => x.ToArray());
            if(breadCrumbs == null || breadCrumbs.Length <= 1) {
                RootNode = null;
                SourceInfo = breadCrumbs;
                return;
            }
            // For crumbs [A, B, C], SourceInfo becomes [root(A), B, C]; ToArray made a copy, so
            // BreadCrumbs itself still holds A.
            RootNode = new BreadCrumbRootNode(breadCrumbs[0], EmptyArray<BreadCrumbNode>.Instance);
            breadCrumbs[0] = RootNode;
            SourceInfo = breadCrumbs;                
        }
        void OnCollapsedCrumbsCountChanged() {
            sourceLocker.DoIfNotLocked(() => {
                // Reads BreadCrumbs, not SourceInfo, so index 0 is the original first crumb, but
                // the loop skips it anyway by starting at 1.
                BreadCrumbNode[] nodes = BreadCrumbs.ToArray();
                List<BreadCrumbNode> collapsedNodes = new List<BreadCrumbNode>();
                // Inserting at the front reverses the order: with crumbs [A, B, C, D] and a count
                // of 2, collapsedNodes is [C, B]. The count must stay below the number of crumbs,
                // because nodes[count] is read.
                for(int i = 1; i <= CollapsedCrumbsCount; i++) {
                    collapsedNodes.Insert(0, nodes[i]);
                }
                // Nothing is stored when RootNode is null, which happens with fewer than two
                // crumbs.
                RootNode.Do(x => x.CollapsedNodes = collapsedNodes);
            });
        }

        public override void OnApplyTemplate() {
            // Detaches the handlers from the previous path box before the template parts are
            // looked up again, so a replaced template leaves no handlers on the old part.
            UnsubscribeEvents();
            base.OnApplyTemplate();
            BreadCrumbsPathBox = (BreadCrumbPathBox)GetTemplateChild(PART_BreadCrumbPathBox);
            BreadCrumbsContainer = (BreadCrumbCrumbsContainer)GetTemplateChild(PART_BreadCrumbsContainer);
            SubscribeEvents();
        }

        void SubscribeEvents() {
            // Preview focus events tunnel, so focus moving to any element inside the path box also
            // switches State.
            BreadCrumbsPathBox.Do(x => x.PreviewGotKeyboardFocus += OnPathBoxGotFocus);
            BreadCrumbsPathBox.Do(x => x.PreviewLostKeyboardFocus += OnPathBoxLostFocus);

        }
        void UnsubscribeEvents() {
            BreadCrumbsPathBox.Do(x => x.PreviewGotKeyboardFocus -= OnPathBoxGotFocus);
            BreadCrumbsPathBox.Do(x => x.PreviewLostKeyboardFocus -= OnPathBoxLostFocus);
        }

        void OnPathBoxLostFocus(object sender, RoutedEventArgs e) {
            State = BreadCrumbsBoxState.Crumbs;
        }

        void OnPathBoxGotFocus(object sender, RoutedEventArgs e) {
            State = BreadCrumbsBoxState.Path;
        }
    }
}
