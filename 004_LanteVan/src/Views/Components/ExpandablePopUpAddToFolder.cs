using Xamarin.Forms;

namespace LanteVan.Views.Components
{
    /// <summary>
    /// Contenu de la popup de création d'un dossier (CarouselViewProfilDetail)
    /// </summary>
    public class ExpandablePopUpAddToFolder : ContentView
    {
        public ExpandablePopUpAddToFolder()
        {
            Content = CarouselViewProfilDetail.LoadAddToFolderTemplate();
        }
    }
}
