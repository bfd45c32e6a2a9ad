/*
 * Code-behind for a page that hosts a PDF viewer. After building the XAML, it hides the viewer's
 * toolbar and pads the viewer's grid to keep content clear of the device edges.
 */
using Prism.Mvvm;
using Syncfusion.Licensing;
using Utilities.Components.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PDFPage : ContentPage
    {
   
        public PDFPage()
        {
            InitializeComponent();
            pdfViewerControl.Toolbar.Enabled = false;

            // Devices needing a safe area get 40 top and 20 bottom padding. Otherwise only iOS
            // gets 20 top, and Android keeps the grid's own padding.
            if (SafeAreaRegulator.IsSafeAreaNeeded())
            {
                this.pdfViewGrid.Padding = new Thickness(0, 40, 0, 20);
            }
            else
            {
                if (Device.RuntimePlatform == Device.Android) { }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    this.pdfViewGrid.Padding = new Thickness(0, 20, 0, 0);
                }
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
