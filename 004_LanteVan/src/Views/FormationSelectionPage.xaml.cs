/*
 * Code-behind for a Xamarin.Forms page whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormationSelectionPage : ContentPage
    {
        public FormationSelectionPage()
        {
            // Builds the controls declared in the XAML before anything uses them.
            InitializeComponent();
        }
    }
}
