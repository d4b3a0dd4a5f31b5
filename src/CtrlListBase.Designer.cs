namespace PELDEBEX.Client.Entity.ContactDetail
{
    partial class CtrlListBase<TItem>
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
            this.mLblTitle = new System.Windows.Forms.Label();
            this.mBtnAdd = new System.Windows.Forms.Button();
            this.mTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTable
            // 
            this.mTable.ColumnCount = 4;
            this.mTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.mTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.mTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.mTable.Controls.Add(this.mLblTitle, 0, 0);
            this.mTable.Controls.Add(this.mBtnAdd, 3, 0);
            this.mTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTable.Location = new System.Drawing.Point(0, 0);
            this.mTable.Margin = new System.Windows.Forms.Padding(0);
            this.mTable.Name = "mTable";
            this.mTable.RowCount = 1;
            this.mTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.mTable.Size = new System.Drawing.Size(600, 28);
            this.mTable.TabIndex = 0;
            // 
            // mLblTitle
            // 
            this.mLblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mLblTitle.AutoSize = true;
            this.mTable.SetColumnSpan(this.mLblTitle, 2);
            this.mLblTitle.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont, System.Drawing.FontStyle.Bold);
            this.mLblTitle.Name = "mLblTitle";
            this.mLblTitle.TabIndex = 0;
            // 
            // mBtnAdd
            // 
            this.mBtnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mBtnAdd.Name = "mBtnAdd";
            this.mBtnAdd.TabIndex = 1;
            this.mBtnAdd.Text = "Add";
            // 
            // CtrlListBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTable);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CtrlListBase";
            this.Size = new System.Drawing.Size(600, 28);
            this.mTable.ResumeLayout(false);
            this.mTable.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mTable;
        protected System.Windows.Forms.Label mLblTitle;
        private System.Windows.Forms.Button mBtnAdd;
    }
}
