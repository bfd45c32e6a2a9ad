/*
 * Code-behind for a view whose tap handlers read the tapped Frame's bound item and pass it to the
 * view's RechercheTabViewModel for navigation.
 */
using LanteVan.Constants;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.Acceuil.OngletRecherche
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Recherche : ContentView
    {
        public Recherche()
        {
            InitializeComponent();
        }

        private void TapGestureRecognizer_Tapped_Abonnements(object sender, EventArgs e)
        {
            // A sender that isn't a Frame throws a NullReferenceException here; a BindingContext
            // of another type passes null to NavigateToAbonnement.
            AbonnementViewModel item = (sender as Frame).BindingContext as AbonnementViewModel;

            (this.BindingContext as RechercheTabViewModel).NavigateToAbonnement(item);
        }

        private void TapGestureRecognizer_Tapped_Historique(object sender, EventArgs e)
        {
            // The same rules as the handler above apply: a non-Frame sender throws, and a
            // mismatched item passes null.
            SearchHistoryViewModel item = (sender as Frame).BindingContext as SearchHistoryViewModel;
            (this.BindingContext as RechercheTabViewModel).NavigateToHistory(item);
        }
    }
}
