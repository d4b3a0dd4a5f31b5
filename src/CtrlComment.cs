using PELDEBEX.Client.Entity.EntityDetail;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// The contact's comment, as multi-line text
    /// </summary>
    public partial class CtrlComment : UIElement<string>
    {
        private string _comment;

        public CtrlComment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the edited comment, or null when it is unchanged since it was set or last read
        /// </summary>
        public override string Data
        {
            get { return this.mTxtComment.Text == (_comment ?? string.Empty) ? null : _comment = this.mTxtComment.Text; }
            set
            {
                _comment = value;
                this.mTxtComment.Text = value ?? string.Empty;
            }
        }
    }
}
