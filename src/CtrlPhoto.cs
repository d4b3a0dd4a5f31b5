using System;
using System.IO;
using System.Windows.Forms;
using PELDEBEX.Client.Entity.EntityDetail;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// Shows the contact's photo, lets the user choose an image file or clear it
    /// </summary>
    public partial class CtrlPhoto : UIElement<PhotoLong>
    {
        private PhotoLong _photo;

        private byte[] _image;

        public CtrlPhoto()
        {
            InitializeComponent();
            this.mBtnBrowse.Text = LanguageService.GetString("Browse...");
            this.mBtnClear.Text = LanguageService.GetString("Clear");
            this.mBtnBrowse.Click += new EventHandler(this.HandleBrowseClick);
            this.mBtnClear.Click += new EventHandler(this.HandleClearClick);
        }

        /// <summary>
        /// Gets or sets the photo; null means no photo. The photo set keeps its id when the
        /// image is changed.
        /// </summary>
        public override PhotoLong Data
        {
            get
            {
                if (_image == null)
                {
                    return null;
                }
                if (_photo == null)
                {
                    _photo = new PhotoLong();
                }
                _photo.Image = _image;
                return _photo;
            }
            set
            {
                _photo = value;
                this.ShowImage(value?.Image);
            }
        }

        /// <summary>
        /// Asks for an image file and returns its bytes, or null when cancelled or not an image
        /// </summary>
        internal static byte[] PickImage(IWin32Window owner)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = LanguageService.GetString("Images") + "|*.jpg;*.jpeg;*.png;*.gif;*.bmp|" + LanguageService.GetString("All files") + "|*.*";
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return null;
                }
                byte[] bytes = File.ReadAllBytes(dialog.FileName);
                return ToImage(bytes) == null ? null : bytes;
            }
        }

        /// <summary>
        /// The image held in the bytes, or null when there are none or they are no image
        /// </summary>
        internal static System.Drawing.Image ToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }
            try
            {
                // The stream stays open for the image's lifetime, as GDI+ requires
                return System.Drawing.Image.FromStream(new MemoryStream(bytes));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private void ShowImage(byte[] image)
        {
            _image = image;
            System.Drawing.Image old = this.mPicPhoto.Image;
            this.mPicPhoto.Image = ToImage(image);
            old?.Dispose();
            this.mBtnClear.Enabled = image != null;
        }

        private void HandleBrowseClick(object sender, EventArgs e)
        {
            byte[] image = PickImage(this);
            if (image != null)
            {
                this.ShowImage(image);
                this.OnModified();
            }
        }

        private void HandleClearClick(object sender, EventArgs e)
        {
            this.ShowImage(null);
            this.OnModified();
        }
    }
}
