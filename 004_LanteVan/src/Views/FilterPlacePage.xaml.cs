/*
 * Page that keeps its content inside the iOS safe area and puts input focus on TopTextEntry
 * whenever it appears or its image button is tapped.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterPlacePage : ContentPage
    {
        public FilterPlacePage()
        {
            InitializeComponent();
            // This setting applies only on iOS.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this.On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, not just the first.
            TopTextEntry.Focus();
        }

        private void ImageButton_Clicked(object sender, System.EventArgs e)
        {
            TopTextEntry.Focus();
        }
    }
}
