using System.Drawing;
using System.Globalization;
using System.Resources;

namespace CribMaster.Remote.Properties
{
    /// <summary>
    /// The program's toolbar images, read through ResourceManager from the embedded resources. The
    /// program ships no image files, so an image reads as null and its button shows the caption.
    /// </summary>
    internal class Resources
    {
        static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                    _resourceManager = new ResourceManager("CribMaster.Remote.Properties.Resources", typeof(Resources).Assembly);
                return _resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        static Bitmap GetImage(string name)
        {
            try
            {
                return (Bitmap)ResourceManager.GetObject(name, Culture);
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
        }

        internal static Bitmap report_write_32 { get { return GetImage("report_write_32"); } }
    }
}
