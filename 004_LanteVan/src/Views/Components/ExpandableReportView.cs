using Xamarin.Forms;

namespace LanteVan.Views.Components
{
    /// <summary>
    /// Contenu de la popup de signalement d'un profil (CarouselViewProfilDetail)
    /// </summary>
    public class ExpandableReportView : ContentView
    {
        public ExpandableReportView()
        {
            Content = (View)CarouselViewProfilDetail.LoadReportTemplate();
        }
    }
}
