/*
 * Code-behind for a proposition detail screen that sets the accept and reject popup templates,
 * reports cancel clicks on those popups to the tag service, and makes the back button close any
 * open overlay before leaving. Overlay visibility lives as flags on the bound view model, which
 * the page reads and clears.
 */
using System;
using Utilities.AOP.Analytics;
using Utilities.Services;
using Xamarin.Forms;
using Syncfusion.XForms.Core;
using LanteVan.ViewModels;

namespace LanteVan.Views
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PropositionDetailPage : ContentPage
    {
        [TagCommanderAttribute(Parameters = new string[] { "Name=Propositions::Detail_proposition", "eventType=screen" })]
        public PropositionDetailPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the XAML-named popup layouts already exist; each
            // template builds its content through a factory method of this partial class.
            popupLayout.PopupView.ContentTemplate = new DataTemplate(CreateAcceptCandidaturePopupContent);
            popupLayoutReject.PopupView.ContentTemplate = new DataTemplate(CreateRejectCandidaturePopupContent);
        }

        void popupLayout_Closing(object sender, CancelEventArgs e)
        {
            UtilitiesServicesLocator.TagCommanderService
                .SendTags("Name=Detail_proposition::Retenir::Annuler", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_proposition");
            // The keyboard is hidden through the platform service registered with
            // DependencyService.
            DependencyService.Get<Services.IKeyBoard>().HideKeyboard();
        }

        void popupLayout_Reject_Closing(object sender, CancelEventArgs e)
        {
            UtilitiesServicesLocator.TagCommanderService
                .SendTags("Name=Detail_proposition::Rejeter::Annuler", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_proposition");
            DependencyService.Get<Services.IKeyBoard>().HideKeyboard();
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                var propositionDetailPageViewModel = BindingContext as PropositionDetailPageViewModel;

                // If any overlay is open, all three flags are cleared together and returning true
                // keeps the page on screen.
                if (propositionDetailPageViewModel.DisplayAcceptPopUp ||
                    propositionDetailPageViewModel.DisplayRejectPopUp ||
                    propositionDetailPageViewModel.ContactViewModel.IsOpened)
                {
                    propositionDetailPageViewModel.ContactViewModel.IsOpened = false;
                    propositionDetailPageViewModel.DisplayAcceptPopUp = false;
                    propositionDetailPageViewModel.DisplayRejectPopUp = false;
                    return true;
                }
                else
                {
                    return base.OnBackButtonPressed();
                }
            }
            catch (Exception)
            {
                // If BindingContext is not this view model, the cast yields null and the flag read
                // throws; false then lets default back handling proceed.
                return false;
            }
        }
    }
}
