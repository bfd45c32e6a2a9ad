/*
 * Code-behind for a profile detail page. The constructor sets the main grid's padding, both
 * popup-closing handlers hide the soft keyboard (the reject one sends a click tag first), and the
 * back-button override closes any overlay the view model has open before allowing normal
 * navigation. The overlay flags live on the binding context, which is cast to
 * CarouselViewProfilDetailViewModel.
 */
using System;
using LanteVan.Services;
using LanteVan.ViewModels;
using Prism.Navigation;
using Syncfusion.XForms.Core;
using Syncfusion.XForms.PopupLayout;
using Utilities.Components;
using Utilities.Components.Helper;
using Utilities.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselViewProfilDetail : ContentPage
    {
        public CarouselViewProfilDetail()
        {
            InitializeComponent();
            // A device needing a safe area gets 40 top and 20 bottom; otherwise iOS gets 20 top
            // and Android keeps the padding from XAML.
            if (SafeAreaRegulator.IsSafeAreaNeeded())
                MainGrid.Padding = new Thickness(0, 40, 0, 20);
            else
            {
                switch (Device.RuntimePlatform)
                {
                    case "Android":
                        break;
                    case "iOS":
                        MainGrid.Padding = new Thickness(0, 20, 0, 0);
                        break;
                }
            }
        }

        private void popupLayout_Closing(object sender, CancelEventArgs e)
        {
            DependencyService.Get<IKeyBoard>().HideKeyboard();
        }

        private void popupLayout_Reject_Closing(object sender, CancelEventArgs e)
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]{"Name=Promotion_profil::Detail_CV::Rejeter::Annuler",
                                                                               "eventType=click",
                                                                               "typeClick=A",
                                                                               "PageOfClick=Promotion_profil::Detail_CV"});

            DependencyService.Get<IKeyBoard>().HideKeyboard();
        }

        // gestion du bouton back du smarphone pour fermer modal
        protected override bool OnBackButtonPressed()
        {
            try
            {
                // A null or differently typed binding context, or a null ContactViewModel, throws
                // here, and the catch returns false.
                var vm = (CarouselViewProfilDetailViewModel)BindingContext;

                // If any overlay is open, all four are closed together and true is returned, so
                // the press is consumed and the page stays.
                if (vm.ReportVisualOpen || vm.ShowRefusePromotion || vm.OpenAddToFolder
                    || vm.ContactViewModel.IsOpened)
                {
                    vm.ReportVisualOpen = false;
                    vm.ShowRefusePromotion = false;
                    vm.OpenAddToFolder = false;
                    vm.ContactViewModel.IsOpened = false;
                    return true;
                }
                else
                    return base.OnBackButtonPressed();
            }
            catch (Exception) { return false; }
        }
    }
}
