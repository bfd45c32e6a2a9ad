/*
 * Code-behind for a list page of proposals without an offer, passing user actions to the page's
 * ListProposalsWithoutOfferViewModel taken from BindingContext. Taps on a list item ask the view
 * model to navigate to that proposal, and closing the popup runs the view model's close action.
 * The hardware back button first hides an open popup before any page navigation. Each handler
 * catches its exceptions: the two event handlers log a warning.
 */
using LanteVan.Models.ViewModels.VMProposal;
using System;
using Utilities.AOP.Analytics;
using Utilities.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.ListProposalsWithoutOffer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListProposalsWithoutOffer : ContentPage
    {
        [TagCommander(Parameters = new string[] { "Name=Propositions::Liste_propositions", "eventType=screen" })]
        public ListProposalsWithoutOffer()
        {
            // Must run first, because it creates the named XAML elements such as OfferHeader that
            // the next two lines use.
            InitializeComponent();
            CreateItemTemplate();
            OfferHeader.Content = (View)new OfferHeaderTemplate().LoadDataTemplate();
        }

        void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var viewModel = BindingContext as ListProposalsWithoutOfferViewModel;
                var listView = sender as ListView;
                // Reads the list's SelectedItem rather than e.Item; a non-proposal item gives
                // null, which is still passed on.
                VMProposal proposalSelected = listView.SelectedItem as VMProposal;
                viewModel.NavigateToDetail(proposalSelected);
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Problème lors de l'appui sur une proposition sans offre");

            }
        }

        void popupLayout_Closing(object sender, Syncfusion.XForms.Core.CancelEventArgs e)
        {
            try
            {
                var viewModel = (BindingContext as ListProposalsWithoutOfferViewModel);
                viewModel.ExecuteCloseActionDialogCommand();
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Problème lors la fermeture du Popup proposition sans offre");

            }
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                var viewModel = (BindingContext as ListProposalsWithoutOfferViewModel);

                // Returning true consumes the back press, so an open popup is just hidden and the
                // page stays.
                if (viewModel.ShowPopUp == true)
                {
                    viewModel.ShowPopUp = false;
                    return true;
                }
                return base.OnBackButtonPressed();
            }
            catch (Exception)
            {
                // Returning false leaves the back press unhandled, so default back navigation
                // still happens.
                return false;
            }
        }

    }
}
