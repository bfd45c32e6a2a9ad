using LanteVan.Behaviors;
using LanteVan.Converter;
using LanteVan.Pages.Curriculum;
using LanteVan.Pages.Difficulte;
using LanteVan.Repository;
using Network;
using Syncfusion.Licensing;
using Syncfusion.XForms.BadgeView;
using UserInterface.ComboBox;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

using Unity;
using Microsoft.EntityFrameworkCore.Query.ExpressionTranslators.Internal;
using Xamarin.CommunityToolkit; 
using Syncfusion.XForms.BusyIndicator;
using Syncfusion.SfComboBox.XForms;
using ToolKit.Connectivities;
using Xamarin.Forms.Xaml;
using Utilities;

namespace LanteVan.Pages.Acceuil


{
    public partial class AcceuilPage : ContentPage
    {
    }
}
