/*
 * Carries a settable help link together with a Cancel flag, so a help-request handler can change
 * the link or cancel the request.
 */
namespace DevExpress.Garsator.Dialogs
{
    using System.ComponentModel;

    public class HelpRequestEventArgs : CancelEventArgs
    {
        public string HelpLink { get; set; }

        internal HelpRequestEventArgs(string helpLink)
        {
            HelpLink = helpLink;
        }
    }
}
