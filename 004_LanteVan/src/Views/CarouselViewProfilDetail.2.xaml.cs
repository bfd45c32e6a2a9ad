using LanteVan.Views.Components;
using Syncfusion.XForms.PopupLayout;
using Utilities.Components;
using Xamarin.Forms;

namespace LanteVan.Views
{
    public partial class CarouselViewProfilDetail : ContentPage
    {
        public CarouselViewProfilDetail()
        {
            InitializeComponent();
        }
    }
}
