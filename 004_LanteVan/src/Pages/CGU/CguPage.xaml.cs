/*
 * Compiled XAML page whose constructor loads its markup, then keeps content inside the iOS safe
 * area, with analytics screen parameters attached to the constructor.
 */
using Utilities.AOP.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.CGU
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CguPage : ContentPage
    {
        [TagCommander(Parameters = new[] { "Name=Informations_LanteVan::CGU", "eventType=screen" })]
        public CguPage()
        {
            InitializeComponent();
            // On iOS, this keeps page content from drawing under the status bar and notch.
            On<iOS>().SetUseSafeArea(true);
        }
    }
}
