using LanteVan.ViewModels.Pages.CarouselViewProfilDetail;
using Syncfusion.SfPopupLayout.XForms;
using System;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using static Xamarin.Essentials.Permissions;

namespace LanteVan.Views
{
	public partial class CarouselViewProfilDetail : ContentPage
	{
        #region Public Methods.
        #region Constructor
        #endregion.

        #region Page lifecycle methods.
        #endregion

        CarouselViewProfilDetailModel carouselViewProfilDetailModel = new CarouselViewProfilDetailModel();
        #region View Event Methods.
        public async void NavigateCommand(object sender, EventArgs e)
        {
            await carouselViewProfilDetailModel.NavigateCommand();
        }
        #endregion

        #region Internal Methods.
        #endregion

        #region Miscellaneous Methods.
        #endregion

        #region Overriden Methods.
        #endregion

        #region Protected Methods.
        #endregion

        #region Private Methods.
        #endregion
        #endregion

        #region Command Handlers
        #endregion
    }
}
