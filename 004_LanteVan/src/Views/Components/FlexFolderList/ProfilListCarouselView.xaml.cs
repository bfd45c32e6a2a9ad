using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views.Components.FlexFolderList
{
    /// <summary>
    /// Fiche d'un profil dans le carrousel du détail (BindingContext : ProfilViewModel)
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilListCarouselView : ContentView
    {
        public ProfilListCarouselView()
        {
            InitializeComponent();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            // Les dossiers du profil viennent du gabarit de la page
            Element parent = Parent;
            while (parent != null && !(parent is CarouselViewProfilDetail))
                parent = parent.Parent;
            if (parent is CarouselViewProfilDetail page && FolderList.Content == null)
                FolderList.Content = (View)page.CreateFolderListTemplate().CreateContent();
        }
    }
}
