// Stand-in for DevExpress XtraTab (the real controls can't be had here), on System.Windows.Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage
    {
        private Image _image;

        // Shown in the header, through the tab control's image list.
        public Image Image
        {
            get { return _image; }
            set { _image = value; (Parent as XtraTabControl)?.UpdateImages(); }
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage _pending, _prev;
        private DefaultBoolean _multiLine = DefaultBoolean.Default;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// The header appearance kept here is never applied when painting, unlike DevExpress, where
        /// it sets how page headers are drawn.
        /// </summary>
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        /// <summary>
        /// Stored but never read in this stub, unlike DevExpress, where True stretches the page
        /// headers to fill the header row.
        /// </summary>
        public DefaultBoolean HeaderAutoFill { get; set; }

        public DefaultBoolean MultiLine
        {
            get { return _multiLine; }
            set { _multiLine = value; Multiline = value == DefaultBoolean.True; }
        }

        // May be set before the page is added; it is selected once it is there.
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { _pending = value; ApplyPending(); }
        }

        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }

        public event TabPageChangedEventHandler SelectedPageChanged;

        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, where it holds back the control's layout
        /// and painting until EndInit; here only EndInit has an effect, selecting a page that was
        /// set before it was added.
        /// </summary>
        public void BeginInit() { }

        public void EndInit()
        {
            ApplyPending();
        }

        private void ApplyPending()
        {
            if (_pending != null && TabPages.Contains(_pending))
            {
                SelectedTab = _pending;
                _pending = null;
            }
        }

        internal void UpdateImages()
        {
            if (ImageList == null)
            {
                ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            }
            ImageList.Images.Clear();
            foreach (TabPage page in TabPages)
            {
                Image image = (page as XtraTabPage)?.Image;
                if (image != null)
                {
                    ImageList.Images.Add(image);
                }
                page.ImageIndex = image != null ? ImageList.Images.Count - 1 : -1;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            UpdateImages();
            ApplyPending();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage page = SelectedTabPage;
            if (page != _prev)
            {
                XtraTabPage prev = _prev;
                _prev = page;
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
            }
        }
    }
}
