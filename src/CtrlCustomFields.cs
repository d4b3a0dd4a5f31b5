using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELDEBEX.Client.Entity.EntityDetail;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// The custom fields defined on the server, and the contact's values for them
    /// </summary>
    public class CustomFieldsData
    {
        public ContactExtension Extension { get; set; }

        public IList<IEntityMeta> Metadatas { get; set; }
    }

    /// <summary>
    /// One text box per custom field; the values are kept in the extension under the field's name
    /// </summary>
    public partial class CtrlCustomFields : UIElement<CustomFieldsData>
    {
        private CustomFieldsData _data;

        private readonly List<KeyValuePair<string, TextBox>> _boxes = new List<KeyValuePair<string, TextBox>>();

        public CtrlCustomFields()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the data set, its extension holding the edited values (never null), or sets
        /// the fields and values shown
        /// </summary>
        public override CustomFieldsData Data
        {
            get
            {
                if (_data == null)
                {
                    _data = new CustomFieldsData();
                }
                if (_data.Extension == null)
                {
                    _data.Extension = new ContactExtension();
                }
                // Only values edited since they were set or last read are written, so values that
                // are not text keep their type
                foreach (KeyValuePair<string, TextBox> pair in _boxes)
                {
                    if (pair.Value.Text != (string)pair.Value.Tag)
                    {
                        pair.Value.Tag = pair.Value.Text;
                        _data.Extension.Extensions[pair.Key] = pair.Value.Text.Length == 0 ? null : pair.Value.Text;
                    }
                }
                return _data;
            }
            set
            {
                _data = value;
                this.mTable.SuspendLayout();
                while (this.mTable.Controls.Count > 0)
                {
                    this.mTable.Controls[0].Dispose();
                }
                this.mTable.RowStyles.Clear();
                _boxes.Clear();

                IList<IEntityMeta> metas = value?.Metadatas ?? new IEntityMeta[0];
                this.mTable.RowCount = metas.Count;
                for (int i = 0; i < metas.Count; i++)
                {
                    object fieldValue = null;
                    value.Extension?.Extensions.TryGetValue(metas[i].Name, out fieldValue);
                    string text = Convert.ToString(fieldValue);

                    Label label = new Label
                    {
                        Text = (string.IsNullOrEmpty(metas[i].Caption) ? metas[i].Name : metas[i].Caption) + ":",
                        AutoSize = true,
                        Anchor = AnchorStyles.Left
                    };
                    TextBox box = new TextBox { Name = "mTxt" + metas[i].Name, Text = text, Tag = text, Dock = DockStyle.Fill };
                    this.mTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
                    this.mTable.Controls.Add(label, 0, i);
                    this.mTable.Controls.Add(box, 1, i);
                    _boxes.Add(new KeyValuePair<string, TextBox>(metas[i].Name, box));
                }
                this.mTable.ResumeLayout();
                this.mLblNone.Visible = metas.Count == 0;
            }
        }
    }
}
