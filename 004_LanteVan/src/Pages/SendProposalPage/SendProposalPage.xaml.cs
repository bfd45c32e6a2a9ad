/*
 * Xamarin.Forms page whose layout comes from its XAML partial.
 */
using Xamarin.Forms;

namespace LanteVan.Pages.SendProposalPage
{
    public partial class SendProposalPage : ContentPage
    {
        public SendProposalPage()
        {
            // Builds the XAML-declared controls; named elements are null before this call.
            InitializeComponent();
        }
    }
}
