using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace LanteVan.Views 
{
	[XamlFilePath("Pages/CarouselProfilDetail/CarouselViewProfilDetail.xaml")]
	public partial class CarouselViewProfilDetail : ContentPage{
	}
}
