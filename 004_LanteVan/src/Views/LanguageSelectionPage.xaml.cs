/*
 * Xamarin.Forms page whose layout comes from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguageSelectionPage : ContentPage
    {
        public LanguageSelectionPage()
        {
            // Builds the controls declared in the XAML; without this call the page is empty.
            InitializeComponent();
        }
    }
}
