/*
 * Code-behind for a folder detail page: it builds the profile-list and rename-popup templates,
 * forwards tapped item indexes to the view model, and makes back first close open panels.
 */
using System;
using Syncfusion.XForms.PopupLayout;
using Syncfusion.XForms.Core;
using Utilities.AOP.Analytics;
using Xamarin.Forms;
using LanteVan.Services;
using Xamarin.CommunityToolkit.UI.Views;
using LanteVan.ViewModels;

namespace LanteVan.Views
{
    public partial class DetailFolderPage
    {
        [TagCommander(Parameters = new[] { "Name=Selection_cv::Dossier", "eventType=screen" })]
        public DetailFolderPage()
		{
			InitializeComponent();			
            // Each profile card receives this page through parentValues.
            ListViewProfils.ItemTemplate = new DataTemplate(() => new ProfilCardTemplate { parentValues = new object[] { this } }.LoadDataTemplate());
            popupLayout.PopupView.ContentTemplate = new DataTemplate(() => new RenameFolderPopupTemplate().LoadDataTemplate());
        }

        void popupLayout_Closing(System.Object sender, Syncfusion.XForms.Core.CancelEventArgs e)
        {
            // Hides the soft keyboard whenever the popup closes, such as after typing a new folder
            // name.
            DependencyService.Get<IKeyBoard>().HideKeyboard();
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var model = BindingContext as DetailFolderPageViewModel;
            // Throws if BindingContext is not a DetailFolderPageViewModel, because model would be
            // null.
            model.NavigateToProfilDetail(e.ItemIndex);
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                var model = BindingContext as DetailFolderPageViewModel;
                // Returning true consumes the press, so one back press closes both panels and
                // keeps the page open.
                if(model.ShowRenameFolder || model.ContactViewModel.IsOpened)
                {
                    model.ShowRenameFolder = false;
                    model.ContactViewModel.IsOpened = false;
                    return true;
                }
                return base.OnBackButtonPressed();
            }
            catch (Exception)
            {
                // Any exception, such as a null BindingContext, returns false and leaves the press
                // unhandled by the page.
                return false;
            }
        }
    }
}
