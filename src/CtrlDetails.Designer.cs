using DevExpress.XtraEditors;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    partial class CtrlDetails
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.scrollControl = new DevExpress.XtraEditors.XtraScrollableControl();
            this.tblPanel = new System.Windows.Forms.TableLayoutPanel();
            this.scrollControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // scrollControl
            // 
            this.scrollControl.AutoScrollMargin = new System.Drawing.Size(0, 24);
            this.scrollControl.Controls.Add(this.tblPanel);
            this.scrollControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollControl.Location = new System.Drawing.Point(0, 0);
            this.scrollControl.Name = "scrollControl";
            this.scrollControl.Size = new System.Drawing.Size(758, 576);
            this.scrollControl.TabIndex = 5;
            // 
            // tblPanel
            // 
            this.tblPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblPanel.AutoScrollMargin = new System.Drawing.Size(0, 24);
            this.tblPanel.ColumnCount = 1;
            this.tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPanel.Location = new System.Drawing.Point(24, 24);
            this.tblPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tblPanel.Name = "tblPanel";
            this.tblPanel.RowCount = 9;
            this.tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 295F));
            this.tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 63F));
            this.tblPanel.Size = new System.Drawing.Size(676, 611);
            this.tblPanel.TabIndex = 2;
            // 
            // CtrlDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scrollControl);
            this.Name = "CtrlDetails";
            this.Size = new System.Drawing.Size(758, 576);
            this.scrollControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private XtraScrollableControl scrollControl;
        private System.Windows.Forms.TableLayoutPanel tblPanel;
    }
}
