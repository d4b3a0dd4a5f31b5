namespace PELDEBEX.Client.Entity.ContactDetail
{
    partial class CtrlCustomFields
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
            this.mLblNone = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mTable
            // 
            this.mTable.AutoSize = true;
            this.mTable.ColumnCount = 2;
            this.mTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.mTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTable.Location = new System.Drawing.Point(8, 8);
            this.mTable.Name = "mTable";
            this.mTable.RowCount = 0;
            this.mTable.Size = new System.Drawing.Size(584, 0);
            this.mTable.TabIndex = 0;
            // 
            // mLblNone
            // 
            this.mLblNone.AutoSize = true;
            this.mLblNone.Dock = System.Windows.Forms.DockStyle.Top;
            this.mLblNone.Location = new System.Drawing.Point(8, 8);
            this.mLblNone.Name = "mLblNone";
            this.mLblNone.TabIndex = 1;
            this.mLblNone.Text = "No custom fields are defined.";
            // 
            // CtrlCustomFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.mTable);
            this.Controls.Add(this.mLblNone);
            this.Name = "CtrlCustomFields";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mTable;
        private System.Windows.Forms.Label mLblNone;
    }
}
