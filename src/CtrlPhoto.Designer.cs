namespace PELDEBEX.Client.Entity.ContactDetail
{
    partial class CtrlPhoto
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
            this.mPicPhoto = new System.Windows.Forms.PictureBox();
            this.mPnlButtons = new System.Windows.Forms.Panel();
            this.mBtnClear = new System.Windows.Forms.Button();
            this.mBtnBrowse = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.mPicPhoto)).BeginInit();
            this.mPnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPicPhoto
            // 
            this.mPicPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mPicPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPicPhoto.Location = new System.Drawing.Point(0, 0);
            this.mPicPhoto.Name = "mPicPhoto";
            this.mPicPhoto.Size = new System.Drawing.Size(129, 124);
            this.mPicPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mPicPhoto.TabIndex = 0;
            this.mPicPhoto.TabStop = false;
            // 
            // mPnlButtons
            // 
            this.mPnlButtons.Controls.Add(this.mBtnClear);
            this.mPnlButtons.Controls.Add(this.mBtnBrowse);
            this.mPnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mPnlButtons.Location = new System.Drawing.Point(0, 124);
            this.mPnlButtons.Name = "mPnlButtons";
            this.mPnlButtons.Size = new System.Drawing.Size(129, 26);
            this.mPnlButtons.TabIndex = 1;
            // 
            // mBtnClear
            // 
            this.mBtnClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mBtnClear.Enabled = false;
            this.mBtnClear.Location = new System.Drawing.Point(66, 0);
            this.mBtnClear.Name = "mBtnClear";
            this.mBtnClear.Size = new System.Drawing.Size(63, 26);
            this.mBtnClear.TabIndex = 1;
            this.mBtnClear.Text = "Clear";
            // 
            // mBtnBrowse
            // 
            this.mBtnBrowse.Dock = System.Windows.Forms.DockStyle.Left;
            this.mBtnBrowse.Location = new System.Drawing.Point(0, 0);
            this.mBtnBrowse.Name = "mBtnBrowse";
            this.mBtnBrowse.Size = new System.Drawing.Size(66, 26);
            this.mBtnBrowse.TabIndex = 0;
            this.mBtnBrowse.Text = "Browse...";
            // 
            // CtrlPhoto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPicPhoto);
            this.Controls.Add(this.mPnlButtons);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "CtrlPhoto";
            this.Size = new System.Drawing.Size(129, 150);
            ((System.ComponentModel.ISupportInitialize)(this.mPicPhoto)).EndInit();
            this.mPnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox mPicPhoto;
        private System.Windows.Forms.Panel mPnlButtons;
        private System.Windows.Forms.Button mBtnBrowse;
        private System.Windows.Forms.Button mBtnClear;
    }
}
