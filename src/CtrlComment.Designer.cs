namespace PELDEBEX.Client.Entity.ContactDetail
{
    partial class CtrlComment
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
            this.mTxtComment = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mTxtComment
            // 
            this.mTxtComment.AcceptsReturn = true;
            this.mTxtComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTxtComment.Location = new System.Drawing.Point(0, 0);
            this.mTxtComment.Multiline = true;
            this.mTxtComment.Name = "mTxtComment";
            this.mTxtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.mTxtComment.Size = new System.Drawing.Size(600, 400);
            this.mTxtComment.TabIndex = 0;
            // 
            // CtrlComment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTxtComment);
            this.Name = "CtrlComment";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox mTxtComment;
    }
}
