/*
 * Code-behind for a search results page that hands list paging, item taps and closing the
 * subscription popup to a SearchResultPageViewModel read from BindingContext. The constructor
 * builds the UI, starts an image rotation tied to an expander, and turns on the iOS safe area.
 * Nested template classes create new view content on each call, from a cached template or from
 * page factory methods.
 */
using LanteVan.Services;
using LanteVan.ViewModels;
using System;
using System.IO;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Syncfusion.XForms.Core;

namespace LanteVan.Views.SearchResultPage
{
    public partial class SearchResultPage : ContentPage
    {

        public SearchResultPage()
        {
            InitializeComponent();
            RotateCoronaImage();
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }


        /// <summary>
        /// Each pass turns the image a further 360 degrees over 20 seconds. The expander is checked
        /// only between turns, so collapsing it stops the rotation once the current turn ends.
        /// </summary>
        private async void RotateCoronaImage()
        {
            while (coronaExpander.IsExpanded)
            {
                await imageCorona.RelRotateTo(360, 20000);
            }
        }


        /// <summary>
        /// Each row's index goes to the view model as the row appears, and the view model decides
        /// whether more profiles must be loaded.
        /// </summary>
        private void ListView_ItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            var vm = BindingContext as SearchResultPageViewModel;
            vm.CheckAndLoadMoreProfils(e.ItemIndex);
        }

        private void popupLayout_Closing(object sender, Syncfusion.XForms.Core.CancelEventArgs e)
        {
            DependencyService.Get<IKeyBoard>().HideKeyboard();
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            SearchResultPageViewModel vm = BindingContext as SearchResultPageViewModel;
            vm.NavigateToProfilDetail(e.ItemIndex);
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                SearchResultPageViewModel vm = BindingContext as SearchResultPageViewModel;
                // While the subscription popup is shown, the back press only closes it, and
                // returning true stops the default handling.
                if (vm.ShowCreateAbonnement)
                {
                    vm.ShowCreateAbonnement = false;
                    return true;
                }
                else
                    return base.OnBackButtonPressed();
            }
            catch (Exception)
            {
                return false;
            }

        }

        // Modèles que InitializeComponent (SearchResultPage.Layout) confie à la liste, au bandeau et au popup

        // Fiche d'un profil : le modèle "LoadDataTemplate" des ressources de SearchResultPage.xaml
        private class SearchResultItemTemplate
        {
            public object[] parentValues;
            public SearchResultPage root;
            private static DataTemplate _fiche;

            public object LoadDataTemplate()
            {
                // The template is parsed once and kept in a static field for all instances. Later
                // calls only create new content from it.
                if (_fiche == null)
                {
                    // The whole page XAML is loaded into a temporary ContentPage just to read its
                    // LoadDataTemplate resource.
                    using (var xaml = new StreamReader(typeof(SearchResultPage).Assembly.GetManifestResourceStream("LanteVan.src.Views.SearchResultPage.SearchResultPage.xaml")))
                        _fiche = (DataTemplate)new ContentPage().LoadFromXaml(xaml.ReadToEnd()).Resources["LoadDataTemplate"];
                }
                return _fiche.CreateContent();
            }
        }

        private class BottomBarTemplate
        {
            public object[] parentValues;
            public SearchResultPage root;

            public object LoadDataTemplate() => root.CreateSnackbarTemplate().CreateContent();
        }

        private class CreateAbonnementPopupTemplate
        {
            public object[] parentValues;
            public SearchResultPage root;

            public object LoadDataTemplate() => root.CreateSaveAbonnementPopupTemplate().CreateContent();
        }
    }
}
