using System.Runtime.CompilerServices;
using ImTheRecruiter.ViewModels.Detail;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
    public partial class DetailFolderPage : ContentPage
    {
        public DetailFolderPage()
        {
            this.InitializeComponent();
            this.BindingContext = new DetailFolderPageViewModel();
        }
    }
}
