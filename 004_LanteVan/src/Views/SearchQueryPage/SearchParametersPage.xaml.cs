/*
 * Code-behind for the search form page: it keeps iOS content in the safe area and, on a button
 * click, sends an analytics click tag, then reveals extra criteria.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Prism.Navigation;
using Utilities.AOP.Analytics;
using Utilities.Services;

namespace LanteVan.Views.SearchQueryPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchParametersPage : ContentPage
    {
        [TagCommander(Parameters = new[] {"Name=Recherche_cv::Formulaire_recherche", "eventType=screen" })]
        public SearchParametersPage()
        {
            InitializeComponent();
            // Pads the page on iOS so content stays clear of the notch and the status bar.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }

        private void Button_Clicked(object sender, System.EventArgs e)
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Formulaire_recherche::Voir_plus_criteres", "eventType=click", "typeClick=A", "PageOfClick=Formulaire_recherche");
            // The reveal is one-way here: the button is hidden, so it cannot fire again.
            ClosedElement.IsVisible = true;
            ButtonSeeMore.IsVisible = false;
        }
    }
}
