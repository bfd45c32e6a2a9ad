using Xamarin.Forms;

namespace LanteVan.Views.Components
{
    /// <summary>
    /// Snackbar du détail de profil (CarouselViewProfilDetail)
    /// </summary>
    public class SharingActionView : ContentView
    {
        public SharingActionView()
        {
            Content = (View)CarouselViewProfilDetail.CreateSnackBarMessageTemplate().CreateContent();
        }
    }
}
