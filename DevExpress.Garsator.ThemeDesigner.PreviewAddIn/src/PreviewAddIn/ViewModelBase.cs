/*
 * Supplies property-change notification: PropertyChanged is implemented explicitly over a private
 * delegate, so subscribers attach through the INotifyPropertyChanged interface, as WPF binding
 * does.
 */
using System.ComponentModel;

namespace DevExpress.Garsator.ThemeDesigner.PreviewAddIn {
    public class ViewModelBase : INotifyPropertyChanged {
        public void RaisePropertyChanged(string property) {
            // Does nothing when no one is subscribed.
            this.propertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        #region INotifyPropertyChanged

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged {
            add { this.propertyChanged += value; }
            remove { this.propertyChanged -= value; }
        }

        #endregion INotifyPropertyChanged

        private PropertyChangedEventHandler propertyChanged;
    }
}
