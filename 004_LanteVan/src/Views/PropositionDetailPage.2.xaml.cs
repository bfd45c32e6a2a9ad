using LanteVan.Components.Controls.Modals.CandidateStatus;
using LanteVan.Globals.Strings;
using LanteVan.Helpers.Enums;
using LanteVan.Models;
using LanteVan.Services.NotificationService;
using LanteVan.Services.PropositionService;
using LanteVan.Views.MainTab;
using Serilog;
using Syncfusion.XForms.PopupLayout;
using Utilities.AOP.Analytics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DisplayMode = Syncfusion.XForms.PopupLayout.DisplayMode;

namespace LanteVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [TagCommander]
    public partial class PropositionDetailPage : ContentPage
    {
        public PropositionDetailPage()
        {
            InitializeComponent();
        }
    }
}
