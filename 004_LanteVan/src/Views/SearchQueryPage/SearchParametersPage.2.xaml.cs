using LanteVan.Resources.Culture;
using Utilities.AOP.Analytics;
using Utilities.Page;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views.SearchQueryPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchParametersPage : ContentPage
    {
        #region Constructors

        [TagCommander]
        public SearchParametersPage()
        {
            InitializeComponent();
            On<iOS>().SetUseSafeArea(true);

        }

        #endregion

    }
}
