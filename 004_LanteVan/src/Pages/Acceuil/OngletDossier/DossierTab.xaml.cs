/*
 * Wires templates into the view's expanders, subfolder list and popup when it is built, hides the
 * soft keyboard when the popup closes, and passes a tapped folder to the bound view model for
 * navigation.
 */
using LanteVan.Services;
using System;
using Utilities.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.Acceuil.OngletDossier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DossierTab : ContentView
    {
        public DossierTab()
        {
            // Must run first so the named elements exist before templates are assigned to them.
            InitializeComponent();
            ExpanderTop.ContentTemplate = CreateRefreshIndicatorTemplate();
            ListViewSubFolders.ItemTemplate = new DataTemplate(new FolderCellTemplate().LoadDataTemplate);
            // The snack bar template receives this view as its root.
            ExpanderSnackBar.ContentTemplate = new DataTemplate(new SnackBarTemplate { root = this }.LoadDataTemplate);
            popupLayou.PopupView.ContentTemplate = new DataTemplate(new CreateFolderDialogTemplate().LoadDataTemplate);
        }

        private void popupLayout_Closing(object sender, Syncfusion.XForms.Core.CancelEventArgs e)
        {
            var soft = DependencyService.Get<IKeyBoard>();
            soft.HideKeyboard();
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
			try
			{
                var viewmodel = BindingContext as DossierTabViewModel;
                var dossier = (Network.Facades.EX006.Dossier)((ListView)sender).SelectedItem;
                // Clearing the selection afterwards lets the same folder be tapped again.
                viewmodel.NavigateToFolder(dossier);
                ((ListView)sender).SelectedItem = null;
            }
            catch (Exception ex)
			{
				// Any failure is logged as a warning instead of propagating out of the event
				// handler.
				UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Ouverture dossier");
			}
		}
    }
}
