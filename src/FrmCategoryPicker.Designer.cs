namespace PELDEBEX.Client.Entity.ContactDetail
{
    partial class FrmCategoryPicker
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.mLstCategories = new System.Windows.Forms.CheckedListBox();
            this.mBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.mBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // mLstCategories
            // 
            this.mLstCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mLstCategories.CheckOnClick = true;
            this.mLstCategories.DisplayMember = "FullPathWithoutAllCategories";
            this.mLstCategories.IntegralHeight = false;
            this.mLstCategories.Location = new System.Drawing.Point(0, 0);
            this.mLstCategories.Name = "mLstCategories";
            this.mLstCategories.Size = new System.Drawing.Size(306, 388);
            this.mLstCategories.TabIndex = 0;
            this.mLstCategories.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.HandleItemCheck);
            // 
            // mBtnOK
            // 
            this.mBtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnOK.Location = new System.Drawing.Point(140, 397);
            this.mBtnOK.Name = "mBtnOK";
            this.mBtnOK.Size = new System.Drawing.Size(75, 23);
            this.mBtnOK.TabIndex = 1;
            this.mBtnOK.Text = "OK";
            // 
            // mBtnCancel
            // 
            this.mBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Location = new System.Drawing.Point(221, 397);
            this.mBtnCancel.Name = "mBtnCancel";
            this.mBtnCancel.Size = new System.Drawing.Size(75, 23);
            this.mBtnCancel.TabIndex = 2;
            this.mBtnCancel.Text = "Cancel";
            // 
            // FrmCategoryPicker
            // 
            this.AcceptButton = this.mBtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.ClientSize = new System.Drawing.Size(306, 427);
            this.Controls.Add(this.mLstCategories);
            this.Controls.Add(this.mBtnOK);
            this.Controls.Add(this.mBtnCancel);
            this.MinimizeBox = false;
            this.Name = "FrmCategoryPicker";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Categories";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckedListBox mLstCategories;
        private DevExpress.XtraEditors.SimpleButton mBtnOK;
        private DevExpress.XtraEditors.SimpleButton mBtnCancel;
    }
}
