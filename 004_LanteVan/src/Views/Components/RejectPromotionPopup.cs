using Xamarin.Forms;

namespace LanteVan.Views.Components
{
    /// <summary>
    /// Contenu de la popup de refus d'une promotion de profil (CarouselViewProfilDetail)
    /// </summary>
    public class RejectPromotionPopup : ContentView
    {
        public RejectPromotionPopup()
        {
            Content = (View)CarouselViewProfilDetail.LoadRejectPromotionPopUpTemplate();
        }
    }
}
