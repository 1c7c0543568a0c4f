using System.Drawing;

namespace TrailBlazer.Properties
{
    /// <summary>
    /// Hands out the images embedded in the program. dvdCase is the blank poster shown when a
    /// movie's own poster can't be loaded.
    /// </summary>
    internal class Resources
    {
        internal static Image dvdCase
        {
            get { return new Bitmap(typeof(Resources), "dvdCase.png"); }
        }
    }
}
