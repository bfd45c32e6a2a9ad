/*
 * Dialog content laid out as a Grid, built entirely from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.DebugMode.Dialogs
{
    public partial class NetworkDetailsDialog : Grid
    {
        public NetworkDetailsDialog()
        {
            InitializeComponent();
        }
    }
}
