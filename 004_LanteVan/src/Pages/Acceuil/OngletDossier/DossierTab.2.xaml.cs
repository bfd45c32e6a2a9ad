using System;
using Utilities.ViewModels;
using LanteVan.Models;
using LanteVan.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static LanteVan.Resources.GlobalResources;
using Utilities.Xaml.MarkupExtensions;
using Syncfusion.XForms.PopupLayout;
using Utilities;
using Utilities.Components.Helper;

namespace LanteVan.Pages.Acceuil.OngletDossier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DossierTab : ContentView
    {
        public DossierTab()
        {
            InitializeComponent();
            ExpanderTop.IsExpanded = false;
            popupLayou.IsOpen = false;
        }

        void ListView_ItemTapped(System.Object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        void popupLayout_Closing(System.Object sender, Syncfusion.XForms.Core.CancelEventArgs e)
        {
            if (BindingContext != null)
            {
                ((ProfilDetailPageViewModel)BindingContext).ClosePopUp();
            }
        }
    }
}
