using System.Drawing;
using System.Resources;

namespace PELDEBEX.Client.Entity.ContactDetail.Properties
{
    /// <summary>
    /// The images of Properties/Resources.resx (tab-page images).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("PELDEBEX.Client.Entity.ContactDetail.Properties.Resources", typeof(Resources).Assembly);
                }
                return _resourceManager;
            }
        }

        internal static Bitmap details => (Bitmap)ResourceManager.GetObject("details");

        internal static Bitmap social_network => (Bitmap)ResourceManager.GetObject("social_network");

        internal static Bitmap custom_fields => (Bitmap)ResourceManager.GetObject("custom_fields");

        internal static Bitmap comment => (Bitmap)ResourceManager.GetObject("comment");
    }
}
