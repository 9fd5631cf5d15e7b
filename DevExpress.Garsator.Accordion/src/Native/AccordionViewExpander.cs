/*
 * Expander whose height follows its child's desired height. Its MinWidth is kept at the larger of
 * two separately set minimum widths.
 */
using System;
using System.Linq;
using System.Windows;
using DevExpress.Garsator.Core;

namespace DevExpress.Garsator.Accordion.Native {
	public class AccordionViewExpander : DXExpander {
		public static readonly DependencyProperty IsContentCollapsedProperty;
		public static readonly DependencyProperty ContentMinWidthProperty;
		public static readonly DependencyProperty ItemMinWidthProperty;
		public bool IsContentCollapsed {
			get { return (bool)GetValue(IsContentCollapsedProperty); }
			set { SetValue(IsContentCollapsedProperty, value); }
		}
		public double ContentMinWidth {
			get { return (double)GetValue(ContentMinWidthProperty); }
			set { SetValue(ContentMinWidthProperty, value); }
		}
		public double ItemMinWidth {
			get { return (double)GetValue(ItemMinWidthProperty); }
			set { SetValue(ItemMinWidthProperty, value); }
		}
		/// <summary>
		/// Width comes from the base measure; the height is replaced by the child's desired height.
		/// </summary>
		protected override Size MeasureOverride(Size constraint) {
			Size size = base.MeasureOverride(constraint);
			if(Child != null) {
				size.Height = Child.DesiredSize.Height;
			}
			return size;
		}
		static AccordionViewExpander() {
			IsContentCollapsedProperty = DependencyProperty.Register("IsContentCollapsed", typeof(bool), typeof(AccordionViewExpander),
				new PropertyMetadata(false));
			ContentMinWidthProperty = DependencyProperty.Register("ContentMinWidth", typeof(double), typeof(AccordionViewExpander),
				new PropertyMetadata(0d, (d, e) => ((AccordionViewExpander)d).OnMinWidthChanged()));
			ItemMinWidthProperty = DependencyProperty.Register("ItemMinWidth", typeof(double), typeof(AccordionViewExpander),
				new PropertyMetadata(0d, (d, e) => ((AccordionViewExpander)d).OnMinWidthChanged()));
		}
		/// <summary>
		/// Writes MinWidth as a local value. Example: ContentMinWidth 120 and ItemMinWidth 48 give
		/// a MinWidth of 120.
		/// </summary>
		void OnMinWidthChanged() {
			SetValue(MinWidthProperty, Math.Max(ContentMinWidth, ItemMinWidth));
		}
	}
}
