/*
 * Moves the contact's four social network addresses between a plain data object and four text
 * boxes. The Data getter builds a fresh object on every read. The setter copies a given object's
 * values into the boxes.
 */
using PELDEBEX.Client.Entity.EntityDetail;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// The contact's social network addresses
    /// </summary>
    public class SocialNetworkData
    {
        public string Facebook { get; set; }

        public string Twitter { get; set; }

        public string Skype { get; set; }

        public string LinkedIn { get; set; }
    }

    /// <summary>
    /// Four labelled text boxes: Facebook, Twitter, Skype and LinkedIn
    /// </summary>
    public partial class CtrlSocialNetwork : UIElement<SocialNetworkData>
    {
        public CtrlSocialNetwork()
        {
            InitializeComponent();
        }

        public override SocialNetworkData Data
        {
            get
            {
                // Each value is trimmed, so "  name " comes back as "name". Empty boxes give empty
                // strings, never null.
                return new SocialNetworkData
                {
                    Facebook = this.mTxtFacebook.Text.Trim(),
                    Twitter = this.mTxtTwitter.Text.Trim(),
                    Skype = this.mTxtSkype.Text.Trim(),
                    LinkedIn = this.mTxtLinkedIn.Text.Trim()
                };
            }
            set
            {
                // A null object, or a null property on it, clears the matching box.
                this.mTxtFacebook.Text = value?.Facebook ?? string.Empty;
                this.mTxtTwitter.Text = value?.Twitter ?? string.Empty;
                this.mTxtSkype.Text = value?.Skype ?? string.Empty;
                this.mTxtLinkedIn.Text = value?.LinkedIn ?? string.Empty;
            }
        }
    }
}
