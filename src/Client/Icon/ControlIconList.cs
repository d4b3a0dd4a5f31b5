using System.Drawing;
using System.Windows.Forms;

namespace PELDEBEX.Client.Icon
{
    /// <summary>
    /// The shared small icons; the art is not available here, so they are blank placeholders.
    /// </summary>
    public static class ControlIconList
    {
        public const int Excel = 0;
        public const int Contact = 1;

        public static ImageList ImageList { get; } = Create();

        private static ImageList Create()
        {
            var list = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            list.Images.Add(new Bitmap(16, 16));
            list.Images.Add(new Bitmap(16, 16));
            return list;
        }
    }
}
