using System.Diagnostics.CodeAnalysis;
using LanteVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
#if !IS_FOR_API
using Xamarin.Essentials;
#endif
#pragma warning disable 436

namespace LanteVan.Views
{
    [XamlFilePath("Pages/PropositionDetailPage/PropositionDetailPage.xaml")]
    public partial class PropositionDetailPage : ContentPage
    {
    }
}
