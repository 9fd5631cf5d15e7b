/*
 * Declares the handler delegates for dialog closing and closed events, help requests and
 * new-folder requests; only the help-request delegate is public.
 */
using System.Windows;
using System.Windows.Threading;
namespace DevExpress.Garsator.Dialogs {
    internal delegate void DialogClosedEventHandler(object sender, DialogClosedEventArgs e);
    internal delegate void DialogClosingEventHandler(object sender, DialogClosingEventArgs e);
    public delegate void HelpRequestEventHandler(object sender, HelpRequestEventArgs e);
    internal delegate void MakeNewFolderRequestEventHandler(object sender, MakeNewFolderRequestEventArgs e);
}
