// Stand-in for FFImageLoading.Forms' CachedImage. It draws nothing: the logo and the icons are missing art.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : View
    {
        public string Source { get; set; }
    }
}
