// Stand-in for DevExpress XtraBars (the real toolbars can't be had here), on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// Carries only the item, while the DevExpress ItemClickEventArgs also gives the clicked link.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public abstract class BarItem
    {
        private string _caption;
        private int _imageIndex = -1;
        internal BarManager Manager;
        internal ToolStripButton Button;

        public int Id { get; set; }
        public string Name { get; set; }
        public string Caption { get { return _caption; } set { _caption = value; UpdateButton(); } }
        public int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; UpdateButton(); } }

        public event ItemClickEventHandler ItemClick;

        internal void UpdateButton()
        {
            if (Button == null)
            {
                return;
            }
            Button.Text = Caption;
            ImageList images = Manager?.Images as ImageList;
            Button.Image = images != null && ImageIndex >= 0 && ImageIndex < images.Images.Count ? images.Images[ImageIndex] : null;
        }

        internal void OnClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem { }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool RotateWhenVertical { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public Point FloatLocation { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
    }

    // Shows each bar as a tool strip in the dock control on the bar's side.
    public class BarManager : Component, ISupportInitialize
    {
        private object _images;

        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// These customization switches are only stored; nothing in this stub reads them, unlike
        /// DevExpress, where they govern toolbar customization.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Control Form { get; set; }
        public int MaxItemId { get; set; }

        public object Images
        {
            get { return _images; }
            set { _images = value; Items.ForEach(item => item.UpdateButton()); }
        }

        public void BeginInit() { }

        /// <summary>
        /// A bar is shown only when its DockStyle names the Dock of a listed dock control; a
        /// floating bar (None) or one with no matching control is skipped. DockRow, DockCol and
        /// FloatLocation are ignored, unlike DevExpress, which docks and floats bars itself.
        /// </summary>
        public void EndInit()
        {
            foreach (Bar bar in Bars)
            {
                BarDockControl dock = DockControls.Find(d => d.Dock.ToString() == bar.DockStyle.ToString());
                if (dock == null)
                {
                    continue;
                }
                ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, Text = bar.Text };
                foreach (LinkPersistInfo link in bar.LinksPersistInfo)
                {
                    BarItem item = link.Item;
                    item.Manager = this;
                    item.Button = new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
                    item.Button.Click += (s, e) => item.OnClick();
                    item.UpdateButton();
                    strip.Items.Add(item.Button);
                }
                dock.Controls.Add(strip);
            }
        }
    }
}
