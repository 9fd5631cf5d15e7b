using System.Windows;
using DevExpress.Garsator.Dialogs;

namespace Controls {
    public partial class MainWindow : Window {
        public MainWindow() {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the open-file dialog with a filter and lists the files picked.
        /// </summary>
        void OnOpenFilesClick(object sender, RoutedEventArgs e) {
            var dialog = new DXOpenFileDialog {
                Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*",
                Multiselect = true
            };
            if(dialog.ShowDialog(this) == true)
                PickedFiles.ItemsSource = dialog.FileNames;
        }
    }
}
