using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Syncfusion.XForms.PopupLayout;
using Utilities.Xaml.MarkupExtensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Utilities.Components.Helper.SafeAreaRegulator;
using static LanteVan.Constants.UIConstants;

namespace LanteVan.Pages.ContactPopUp
{
    public partial class PopUpContact : SfPopupLayout
    {
    }
}
