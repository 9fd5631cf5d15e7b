/*
 * Finds the children of an accordion item by resolving its HierarchicalDataTemplate and evaluating
 * that template's ItemsSource binding against the item. Template information is resolved per item
 * and cached. A child inherits from its parent's cached information, so inheritance applies only
 * if the parent was resolved first. Resolution falls back from the parent template's settings to
 * those of an AccordionItem parent, then to the accordion's ItemTemplate and ItemTemplateSelector,
 * then to the default template for the item. AccordionItemTemplateInfo holds a template or a
 * selector and picks the hierarchical template for an item.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Garsator.Core.Native;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Garsator.Accordion.Utils {
	class HierarchicalDataTemplateHelper {
		/// <summary>
		/// Keyed by the item object itself, so lookups use the items' own equality.
		/// </summary>
		readonly Dictionary<object, AccordionItemTemplateInfo> itemToTemplateCache;
		readonly AccordionControl accordion;
		readonly AccordionItemTemplateInfo rootItemTemplateInfo;
		public HierarchicalDataTemplateHelper(AccordionControl accordion) {
			this.accordion = accordion;
			itemToTemplateCache = new Dictionary<object, AccordionItemTemplateInfo>();
			// Read once here, so later changes to the accordion's ItemTemplate or
			// ItemTemplateSelector are not seen by this instance.
			rootItemTemplateInfo = AccordionItemTemplateInfo.Create(accordion.ItemTemplate, accordion.ItemTemplateSelector);
		}
		public IEnumerable GetChildren(object parent, object item) {
			HierarchicalDataTemplate template = GetHierarchicalDataTemplate(parent, item);
			if(template == null || template.ItemsSource == null)
				return Enumerable.Empty<object>();
			// The binding is cloned with the item as its source, and the listener's value is the
			// evaluated ItemsSource; a value that is not IEnumerable becomes null.
			var clonedBindingBase = BindingCloneHelper.Clone(template.ItemsSource, item);
			var listener = PropertyChangeListener.Create(clonedBindingBase, _x => { });
			return listener.Fake as IEnumerable;
		}
		HierarchicalDataTemplate GetHierarchicalDataTemplate(object parent, object item) {
			if(item == null)
				return null;
			AccordionItemTemplateInfo info = GetCachedTemplateInfo(item);
			if(info == null) {
				info = GetTemplateInfo(parent, item);
				if(info != null) {
					// Only non-null results are cached, so an item without template information is
					// resolved again on each call.
					itemToTemplateCache[item] = info;
				}
			}
			return info.With(x => x.GetTemplate(item));
		}
		AccordionItemTemplateInfo GetCachedTemplateInfo(object item) {
			AccordionItemTemplateInfo result;
			if(itemToTemplateCache.TryGetValue(item, out result))
				return result;
			return null;
		}
		AccordionItemTemplateInfo GetTemplateInfo(object parent, object item) {
			if(parent != null) {
				AccordionItemTemplateInfo parentInfo = GetCachedTemplateInfo(parent);
				if(parentInfo != null) {
					var parentTemplate = parentInfo.GetTemplate(parent);
					if(parentTemplate != null) {
						var info = AccordionItemTemplateInfo.Create(parentTemplate.ItemTemplate, parentTemplate.ItemTemplateSelector);
						// The parent template's own ItemTemplate or selector wins; otherwise the
						// item's default template, and last the parent's information itself, is
						// reused.
						return info ?? GetImplicitTemplateInfo(item) ?? parentInfo;
					}
				}
			}
			if(parent is AccordionItem) {
				AccordionItemTemplateInfo info = AccordionItemTemplateInfo.Create(((AccordionItem)parent).ItemTemplate,
					((AccordionItem)parent).ItemTemplateSelector);
				if(info != null)
					return info;
			}
			// Reached when the parent has no cached hierarchical template and is not an
			// AccordionItem with its own settings.
			if(rootItemTemplateInfo != null)
				return rootItemTemplateInfo;
			return GetImplicitTemplateInfo(item);
		}
		AccordionItemTemplateInfo GetImplicitTemplateInfo(object item) {
			var itemTemplate = DefaultTemplateSelector.Instance.SelectTemplate(item, accordion);
			return item.With(x => AccordionItemTemplateInfo.Create(itemTemplate, null));
		}
	}
	class AccordionItemTemplateInfo {
		public readonly DataTemplate ItemTemplate;
		public readonly DataTemplateSelector ItemTemplateSelector;

		/// <summary>
		/// Returns null when both arguments are null, which keeps the constructor's check from
		/// throwing.
		/// </summary>
		public static AccordionItemTemplateInfo Create(DataTemplate itemTemplate, DataTemplateSelector itemTemplateSelector) {
			if(itemTemplate != null || itemTemplateSelector != null)
				return new AccordionItemTemplateInfo(itemTemplate, itemTemplateSelector);
			return null;
		}
		AccordionItemTemplateInfo(DataTemplate itemTemplate, DataTemplateSelector itemTemplateSelector) {
			if(itemTemplate == null && itemTemplateSelector == null)
				throw new InvalidOperationException();
			ItemTemplate = itemTemplate;
			ItemTemplateSelector = itemTemplateSelector;
		}
		/// <summary>
		/// ItemTemplate takes precedence over the selector, and the selector gets a null container;
		/// a template that is not hierarchical yields null.
		/// </summary>
		public HierarchicalDataTemplate GetTemplate(object item) {
			if(ItemTemplate != null) {
				return ItemTemplate as HierarchicalDataTemplate;
			} else if(ItemTemplateSelector != null) {
				return ItemTemplateSelector.SelectTemplate(item, null) as HierarchicalDataTemplate;
			} else {
				throw new InvalidOperationException();
			}
		}
	}


}
