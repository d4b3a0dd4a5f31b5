/*
 * Plugs business cards into the shared list editor. Each card gets a thumbnail and a browse
 * button. The raw image bytes live in the thumbnail's Tag, the one place ReadEditors copies them
 * back from. A card with no image counts as blank.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    /// <summary>
    /// Edits the contact's business cards: a label and an image each
    /// </summary>
    public partial class CtrlBusinessCards : CtrlListBase<BusinessCardLong>
    {
        public CtrlBusinessCards()
        {
            InitializeComponent();
            this.LabelChoices = new[] { LanguageService.GetString("Front"), LanguageService.GetString("Back") };
        }

        protected override string GetLabel(BusinessCardLong item) => item.Label;

        protected override void SetLabel(BusinessCardLong item, string label) => item.Label = label;

        protected override bool GetDefault(BusinessCardLong item) => item.IsDefault;

        protected override void SetDefault(BusinessCardLong item, bool isDefault) => item.IsDefault = isDefault;

        /// <summary>
        /// A thumbnail holding the image bytes in its Tag, and a button to choose the image file
        /// </summary>
        protected override Control[] CreateEditors(BusinessCardLong item)
        {
            // Tag starts with the card's stored bytes, so an unchanged card writes back the same
            // array.
            PictureBox picture = new PictureBox { Name = "mPicCard", Width = 40, SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, Tag = item.Image, Image = CtrlPhoto.ToImage(item.Image) };
            Button browse = new Button { Name = "mBtnImage", Width = 60, Text = LanguageService.GetString("Image...") };
            browse.Click += (sender, e) =>
            {
                // A null result leaves the thumbnail, the bytes and the modified state untouched.
                byte[] image = CtrlPhoto.PickImage(this);
                if (image != null)
                {
                    picture.Image = CtrlPhoto.ToImage(image);
                    picture.Tag = image;
                    // Raised only after both the thumbnail and Tag hold the new image.
                    this.OnModified();
                }
            };
            return new Control[] { picture, browse };
        }

        protected override bool IsBlank(Control[] editors)
        {
            // Only the image decides; a card with a label but no image still counts as blank.
            return editors[0].Tag == null;
        }

        protected override void ReadEditors(BusinessCardLong item, Control[] editors)
        {
            // Reads the stored bytes, not the displayed Image, so the card keeps exactly what was
            // loaded or picked.
            item.Image = (byte[])editors[0].Tag;
        }
    }
}
