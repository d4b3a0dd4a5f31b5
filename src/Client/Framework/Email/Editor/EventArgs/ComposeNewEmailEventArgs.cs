/*
 * Event data for composing a new email. It holds the recipient list as passed; only the reference
 * is read-only, and the list itself can still change.
 */
using System.Collections.Generic;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.Client.Framework.Email.Editor.EventArgs
{
    public class ComposeNewEmailEventArgs : System.EventArgs
    {
        public ComposeNewEmailEventArgs(IList<EmailRecipient> recipients)
        {
            Recipients = recipients;
        }

        public IList<EmailRecipient> Recipients { get; }
    }
}
