/*
 * Hosts the contact detail editor. Name, email, phone, address and business-card editors are
 * stacked in rows 0, 2, 4, 6 and 8 of a one-column table inside a scrollable control, and the odd
 * rows are 16-pixel spacers. When a child reports a desired height, its row is resized and the
 * table's total height is recomputed, so the scroll area follows. Data hands a ContactDetailData
 * out to the children on set and rebuilds it from them on get. Name changes from the name editor
 * are raised again as this control's own event.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Library.ControlLibrary;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    public partial class CtrlDetails : CtrlDetailsBase
    {
        private CtrlName m_ctrlName;
        private CtrlEmails m_ctrlEmails;
        private CtrlPhones m_ctrlPhones;
        private CtrlAddresses m_ctrlAddresses;
        private CtrlBusinessCards m_ctrlBusinessCards;
        private ContactDetailData m_data;

        public event ContactNameChangedDelegate ContactNameChanged;

        public CtrlDetails()
        {
            InitializeComponent();
            initControls();
            initEvents();
        }

        private void initControls()
        {
            m_ctrlName = new CtrlName();
            // Unlike the other children, which are docked to fill their cells, the name editor is
            // sized from its own GetHeight and the table's width.
            m_ctrlName.Height = m_ctrlName.GetHeight();
            m_ctrlName.Width = tblPanel.Width;
            m_ctrlName.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_ctrlName.DesiredHeightChanged += new DesiredHeightChangedDelegate(CtrlChild_DesiredHeightChanged);
            m_ctrlName.ContactNameChanged += new ContactNameChangedDelegate(CtrlName_ContactNameChanged);
            tblPanel.Controls.Add(m_ctrlName, 0, 0);

            m_ctrlEmails = new CtrlEmails();
            m_ctrlEmails.Dock = DockStyle.Fill;
            m_ctrlEmails.DesiredHeightChanged += new DesiredHeightChangedDelegate(CtrlChild_DesiredHeightChanged);
            tblPanel.Controls.Add(m_ctrlEmails, 0, 2);

            m_ctrlPhones = new CtrlPhones();
            m_ctrlPhones.Dock = DockStyle.Fill;
            m_ctrlPhones.DesiredHeightChanged += new DesiredHeightChangedDelegate(CtrlChild_DesiredHeightChanged);
            tblPanel.Controls.Add(m_ctrlPhones, 0, 4);

            m_ctrlAddresses = new CtrlAddresses();
            m_ctrlAddresses.Dock = DockStyle.Fill;
            m_ctrlAddresses.DesiredHeightChanged += new DesiredHeightChangedDelegate(CtrlChild_DesiredHeightChanged);
            tblPanel.Controls.Add(m_ctrlAddresses, 0, 6);

            m_ctrlBusinessCards = new CtrlBusinessCards();
            m_ctrlBusinessCards.Dock = DockStyle.Fill;
            m_ctrlBusinessCards.DesiredHeightChanged += new DesiredHeightChangedDelegate(CtrlChild_DesiredHeightChanged);
            tblPanel.Controls.Add(m_ctrlBusinessCards, 0, 8);

            ScrollHelper scrollHelper = new ScrollHelper(scrollControl);
            scrollHelper.EnableScrollOnMouseWheel();
        }

        private void CtrlName_ContactNameChanged(object sender, string firstName, string middleName, string lastName)
        {
            if (ContactNameChanged != null)
            {
                ContactNameChanged(this, firstName, middleName, lastName);
            }
        }

        private void CtrlChild_DesiredHeightChanged(object sender, int height)
        {
            // GetCellPosition gives row -1 for a control that has no cell in the table, so its
            // height events are ignored.
            var position = tblPanel.GetCellPosition((Control)sender);
            if (position.Row == -1)
            {
                return;
            }

            // Four pixels of padding are added, so a desired height of 120 sets the row to 124.
            tblPanel.RowStyles[position.Row].Height = height + 4;
            // Every row, spacers included, is summed; with the designer's rows this is 295 + 4×16
            // + 4×63 = 611, the table's initial height.
            float totalHeight = 0;
            foreach (RowStyle rowStyle in tblPanel.RowStyles)
                totalHeight += rowStyle.Height;
            tblPanel.Height = (int)Math.Ceiling(totalHeight);
        }

        private void initEvents()
        {
            this.SizeChanged += this_SizeChanged;
        }

        private void this_SizeChanged(object sender, EventArgs e)
        {
            // Only the address editor's width is tracked: it is kept 36 pixels narrower than the
            // scroll container.
            m_ctrlAddresses.Width = scrollControl.Width - 36;
        }

        /// <summary>
        /// Declared with new, so a call made through a base-class reference does not reach this
        /// method.
        /// </summary>
        public new void FocusInput()
        {
            m_ctrlName.Focus();
        }

        public override ContactDetailData Data
        {
            get
            {
                // The name editor's object is taken and its list fields are overwritten, so all
                // other fields come from that editor and not from the last value set.
                m_data = m_ctrlName.Data;
                m_data.Emails = m_ctrlEmails.Data;
                m_data.Phones = m_ctrlPhones.Data;
                m_data.Addresses = m_ctrlAddresses.Data;
                m_data.Cards = m_ctrlBusinessCards.Data;
                return m_data;
            }
            set
            {
                // value must not be null, because its list fields are read directly.
                m_data = value;
                m_ctrlName.Data = value;
                m_ctrlEmails.Data = value.Emails;
                m_ctrlPhones.Data = value.Phones;
                m_ctrlAddresses.Data = value.Addresses;
                m_ctrlBusinessCards.Data = value.Cards;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
