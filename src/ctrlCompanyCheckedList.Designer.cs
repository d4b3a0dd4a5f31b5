namespace PELDEBEX.Client.Entity.ContactDetail
{
    partial class ctrlCompanyCheckedList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_lstCompanies = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // m_lstCompanies
            // 
            this.m_lstCompanies.CheckOnClick = true;
            this.m_lstCompanies.DisplayMember = "CompanyName";
            this.m_lstCompanies.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lstCompanies.IntegralHeight = false;
            this.m_lstCompanies.Location = new System.Drawing.Point(0, 0);
            this.m_lstCompanies.Name = "m_lstCompanies";
            this.m_lstCompanies.Size = new System.Drawing.Size(306, 361);
            this.m_lstCompanies.TabIndex = 0;
            // 
            // ctrlCompanyCheckedList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lstCompanies);
            this.Name = "ctrlCompanyCheckedList";
            this.Size = new System.Drawing.Size(306, 361);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckedListBox m_lstCompanies;
    }
}
