/*
 * Builds the dialog's XAML, gives OAuth2WebViewPE the locator's connection service, starts
 * authentication navigation, then sets top padding on BleuContent for the device.
 */
using Utilities.Components.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Network.Dialogs.AuthWebViewDialog
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthWebViewDialog : Grid
    {
        public AuthWebViewDialog()
        {
            InitializeComponent();

            // The service is assigned before NavigateToAuthentication runs, so it is already set
            // when navigation starts.
            OAuth2WebViewPE.ConnectionService = Services.NetworkServiceLocator.ConnectionService;
            OAuth2WebViewPE.NavigateToAuthentication();

            // Safe-area devices get 40 units of top padding; otherwise iOS gets 20 and Android
            // keeps its existing padding.
            if (SafeAreaRegulator.IsSafeAreaNeeded() == true)
            {
                BleuContent.Padding = new Thickness(0, 40, 0, 0);
            }
            else
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    BleuContent.Padding = new Thickness(0, 20, 0, 0);
                }
            }
        }
    }

    /// <summary>
    /// Holds the header HTML, the header's height request and a redirect URI.
    /// </summary>
    public class AuthWebViewHeaderParameters
    {
        public string HeaderHTML { get; set; }
        public int HeaderHeightRequest { get; set; }
        public string RedirectURI { get; set; }
    }
}
