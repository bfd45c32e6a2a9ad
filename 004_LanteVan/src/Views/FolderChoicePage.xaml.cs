/*
 * Sends a confirm tag set to the tag service when the page closes if the view model says a folder
 * was picked, otherwise a cancel tag set, then clears that flag.
 */
using LanteVan.ViewModels;
using System;
using Utilities.Services;
using Xamarin.Forms;

namespace LanteVan.Views
{
    public partial class FolderChoicePage : ContentPage
    {
        public FolderChoicePage()
        {
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            try
            {
                // If the binding context is another type, vm is null, the next line throws, the
                // catch swallows it and no tag is sent.
                FolderChoicePageViewModel vm = BindingContext as FolderChoicePageViewModel;
                if (vm.FolderWasSelected)
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Detail_CV::Ajout_CV_dossier::Valider", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });
                }
                else
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Detail_CV::Ajout_CV_dossier::Annuler", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });
                }
                // Reset so that a later visit counts as a cancel unless a folder is picked again.
                vm.FolderWasSelected = false;
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Runs even after an exception, so base teardown always happens.
                base.OnDisappearing();
            }

        }
    }
}
