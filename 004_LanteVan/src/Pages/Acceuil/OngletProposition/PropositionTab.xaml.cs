/*
 * Code-behind for a view that forwards taps to the PropositionTabViewModel set as its
 * BindingContext; both handlers call the same navigation method, passing null when there are no
 * offers and the tapped VMOffer otherwise.
 */
using LanteVan.Constants;
using LanteVan.Models.ViewModels.VMOffers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.Acceuil.OngletProposition
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PropositionTab : ContentView
    {
        public PropositionTab()
        {
            InitializeComponent();
        }

        private void TapGestureRecognizerNoOffers_Tapped(object sender, EventArgs e)
        {
            var viewModel = BindingContext as PropositionTabViewModel;
            viewModel.NavigateToProposalsWithoutOrOfferProposal(null);
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var viewModel = BindingContext as PropositionTabViewModel;
            // The ListView's items must be VMOffer instances, or this cast throws.
            var selectedOffer = (VMOffer)((ListView)sender).SelectedItem;
            viewModel.NavigateToProposalsWithoutOrOfferProposal(selectedOffer);
        }
    }
}
