// Stand-in for Syncfusion.XForms.Themes' LightTheme and DarkTheme: resource dictionaries the app merges.
using Xamarin.Forms;

namespace Syncfusion.XForms.Themes
{
    public class LightTheme : ResourceDictionary
    {
    }

    public class DarkTheme : ResourceDictionary
    {
    }
}
