/*
 * Code-behind for a Xamarin.Forms page listing promotion profiles: it builds the XAML and enables
 * the iOS safe area, hides the keyboard via a dependency service when the popup closes, and passes
 * a tapped item's index to the bound view model.
 */
using Utilities.AOP.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionProfilListPage : ContentPage
    {
        [TagCommander(Parameters = new string[] { "Name=Promotion_profil::Liste", "eventType=screen" })]
        public PromotionProfilListPage()
        {
            InitializeComponent();
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }

        private void popupLayout_Closing(object sender, Syncfusion.XForms.Core.CancelEventArgs e)
        {
            DependencyService.Get<Services.IKeyBoard>().HideKeyboard();
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Requires BindingContext to be this view model type; otherwise the cast yields null.
            ViewModels.PromotionProfilListPageViewModel viewModel = base.BindingContext as ViewModels.PromotionProfilListPageViewModel;
            viewModel.NavigateToProfilDetail(e.ItemIndex);
        }
    }
}
