using Flurl;
using LanteVan.Constants;
using LanteVan.DTO;
using LanteVan.Entities;
using LanteVan.Services;
using LanteVan.ViewModels;
using Prism.Navigation;
using Syncfusion.Data.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views.SearchResultPage
{
    [XamlFilePath("Pages/SearchResultPage/SearchResultPage.xaml")]
    public partial class SearchResultPage : ContentPage
    {
    }
}
