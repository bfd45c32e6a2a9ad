/*
 * Xamarin.Forms page code-behind with build-time compiled XAML; it adds no logic beyond loading
 * that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.SendProposalConfirmationPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendProposalConfirmationPage : ContentPage
    {
        public SendProposalConfirmationPage()
        {
            // Builds the controls declared in the paired XAML; without this call the page shows
            // nothing.
            InitializeComponent();
        }
    }
}
