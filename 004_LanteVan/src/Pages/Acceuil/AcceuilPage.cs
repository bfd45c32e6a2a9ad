using Network;
using Syncfusion.Licensing;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

using Unity;
using Xamarin.CommunityToolkit; 
using Xamarin.Forms.Xaml;
using Utilities;

namespace LanteVan.Pages.Acceuil


{
    public partial class AcceuilPage : ContentPage
    {
    }
}
