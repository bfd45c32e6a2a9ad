/*
 * Popup layout that builds its content from compiled XAML and hides the element named ThePopUp
 * when the image button is clicked.
 */
using System;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.ContactPopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopUpContact : SfPopupLayout
    {
        public PopUpContact()
        {
            InitializeComponent();
        }

        void ImageButton_Clicked(System.Object sender, System.EventArgs e)
        {
            // Only visibility changes here, so the popup is not disposed.
            ThePopUp.IsVisible = false;
        }
    }
}
