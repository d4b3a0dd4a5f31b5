namespace PELDEBEX.Client.Entity.ContactDetail
{
    partial class CtrlSocialNetwork
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.mTable = new System.Windows.Forms.TableLayoutPanel();
            this.mLblFacebook = new System.Windows.Forms.Label();
            this.mTxtFacebook = new System.Windows.Forms.TextBox();
            this.mLblTwitter = new System.Windows.Forms.Label();
            this.mTxtTwitter = new System.Windows.Forms.TextBox();
            this.mLblSkype = new System.Windows.Forms.Label();
            this.mTxtSkype = new System.Windows.Forms.TextBox();
            this.mLblLinkedIn = new System.Windows.Forms.Label();
            this.mTxtLinkedIn = new System.Windows.Forms.TextBox();
            this.mTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTable
            // 
            this.mTable.ColumnCount = 2;
            this.mTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.mTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mTable.Controls.Add(this.mLblFacebook, 0, 0);
            this.mTable.Controls.Add(this.mTxtFacebook, 1, 0);
            this.mTable.Controls.Add(this.mLblTwitter, 0, 1);
            this.mTable.Controls.Add(this.mTxtTwitter, 1, 1);
            this.mTable.Controls.Add(this.mLblSkype, 0, 2);
            this.mTable.Controls.Add(this.mTxtSkype, 1, 2);
            this.mTable.Controls.Add(this.mLblLinkedIn, 0, 3);
            this.mTable.Controls.Add(this.mTxtLinkedIn, 1, 3);
            this.mTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTable.Location = new System.Drawing.Point(8, 8);
            this.mTable.Name = "mTable";
            this.mTable.RowCount = 4;
            this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.mTable.Size = new System.Drawing.Size(584, 112);
            this.mTable.TabIndex = 0;
            // 
            // mLblFacebook
            // 
            this.mLblFacebook.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblFacebook.AutoSize = true;
            this.mLblFacebook.Name = "mLblFacebook";
            this.mLblFacebook.TabIndex = 0;
            this.mLblFacebook.Text = "Facebook:";
            // 
            // mTxtFacebook
            // 
            this.mTxtFacebook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTxtFacebook.Name = "mTxtFacebook";
            this.mTxtFacebook.TabIndex = 1;
            // 
            // mLblTwitter
            // 
            this.mLblTwitter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblTwitter.AutoSize = true;
            this.mLblTwitter.Name = "mLblTwitter";
            this.mLblTwitter.TabIndex = 2;
            this.mLblTwitter.Text = "Twitter:";
            // 
            // mTxtTwitter
            // 
            this.mTxtTwitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTxtTwitter.Name = "mTxtTwitter";
            this.mTxtTwitter.TabIndex = 3;
            // 
            // mLblSkype
            // 
            this.mLblSkype.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblSkype.AutoSize = true;
            this.mLblSkype.Name = "mLblSkype";
            this.mLblSkype.TabIndex = 4;
            this.mLblSkype.Text = "Skype:";
            // 
            // mTxtSkype
            // 
            this.mTxtSkype.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTxtSkype.Name = "mTxtSkype";
            this.mTxtSkype.TabIndex = 5;
            // 
            // mLblLinkedIn
            // 
            this.mLblLinkedIn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblLinkedIn.AutoSize = true;
            this.mLblLinkedIn.Name = "mLblLinkedIn";
            this.mLblLinkedIn.TabIndex = 6;
            this.mLblLinkedIn.Text = "LinkedIn:";
            // 
            // mTxtLinkedIn
            // 
            this.mTxtLinkedIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTxtLinkedIn.Name = "mTxtLinkedIn";
            this.mTxtLinkedIn.TabIndex = 7;
            // 
            // CtrlSocialNetwork
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTable);
            this.Name = "CtrlSocialNetwork";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(600, 400);
            this.mTable.ResumeLayout(false);
            this.mTable.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mTable;
        private System.Windows.Forms.Label mLblFacebook;
        private System.Windows.Forms.TextBox mTxtFacebook;
        private System.Windows.Forms.Label mLblTwitter;
        private System.Windows.Forms.TextBox mTxtTwitter;
        private System.Windows.Forms.Label mLblSkype;
        private System.Windows.Forms.TextBox mTxtSkype;
        private System.Windows.Forms.Label mLblLinkedIn;
        private System.Windows.Forms.TextBox mTxtLinkedIn;
    }
}
