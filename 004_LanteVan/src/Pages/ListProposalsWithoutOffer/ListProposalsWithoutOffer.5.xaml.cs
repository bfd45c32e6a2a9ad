using LanteVan.Resources;
using Syncfusion.DataSource.Extensions;
using Syncfusion.XForms.ComboBox;
using Utilities.Components.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.ListProposalsWithoutOffer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListProposalsWithoutOffer : ContentPage
    {
        public ListProposalsWithoutOffer()
        {
            this.InitializeComponent();
        }
    }
}
