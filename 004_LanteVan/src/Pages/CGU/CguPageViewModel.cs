/*
 * Shows the terms-of-use page as configured HTML stamped with version and configuration details,
 * and offers commands that navigate to the debug page or open a prefilled feedback email. The HTML
 * is built once, in the constructor. The email command sends a tracking tag and then hands a
 * message to the platform mail composer, logging any failure instead of throwing.
 */
using LanteVan.ViewModels;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Linq;
using Utilities.AOP.SafeCommand;
using Utilities.Services;
using Utilities.Services.ConfigurationService;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanteVan.Pages.CGU
{
	public class CguPageViewModel : ViewModelBase
	{
		#region Attributs prives

		IConfigurationService Configuration => UtilitiesServicesLocator.ConfigurationService;

		private HtmlWebViewSource _cguHtml;
		private DelegateCommand _openDEbugCommand;
		private DelegateCommand _sendEmailCommand;

		#endregion

		#region les commandes

		/// <summary>
		/// Created on first read and cached in the field, so every binding gets the same command
		/// instance.
		/// </summary>
		public DelegateCommand OpenDebugCommand => _openDEbugCommand ?? (_openDEbugCommand = new DelegateCommand(ExecuteOpenDebugCommand));

		[SafeCommand]
		private void ExecuteOpenDebugCommand()
		{
			NavigationService.NavigateAsync("DebugPage");
		}


		public DelegateCommand SendEmailCommand => _sendEmailCommand ?? (_sendEmailCommand = new DelegateCommand(ExecuteSendEmailCommand));

		[SafeCommand]
		private async void ExecuteSendEmailCommand()
		{
			UtilitiesServicesLocator.TagCommanderService.SendTags(
			   "Name=Parametres::Mail_Avis",
			   "eventType=click",
			   "typeClick=Sortie",
			   "PageOfClick=Parametres"
			   );
			// Recipients are separated by ';', so "a@x;b@y" yields two addresses; a trailing or
			// doubled ';' leaves an empty entry in the list. This read is outside the try block,
			// so the catches below do not cover it.
			var to = Configuration.GetParameter("CguPageMailTo").Split(';');
            try
            {
                var message = new EmailMessage
                {
                    Subject = Configuration.GetWording("CguPageMailSubject").Replace("{OS}", DeviceInfo.Platform.ToString()),
                    Body = Configuration.GetWording("CguPageMailBody")
                        .Replace("{OSVersion}", DeviceInfo.VersionString)
                        .Replace("{DeviceName}", DeviceInfo.Manufacturer + "-" + DeviceInfo.Model)
                        .Replace("{ApplicationVersion}", AppInfo.VersionString +"-"+ AppInfo.BuildString),
                    To = to.ToList(),
                };
                // A device with no mail support raises FeatureNotSupportedException, which is
                // logged as a warning; any other failure is logged as an error, so the command
                // never throws to the UI.
                await Email.ComposeAsync(message);
            }
            catch (FeatureNotSupportedException fbsEx)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(fbsEx, "Envoi non supporté par ce périphérique");
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur d'envoi de l'email");
            }
		}

		#endregion

		#region Constructeurs
		public CguPageViewModel(INavigationService navigationService) : base(navigationService)
		{
			// With version 1.2, build 45, environment parameter ENV and stored client version 3,
			// the placeholder becomes "1.2-45  Config : ENV V:3", with two spaces before "Config".
			CguHtml = new HtmlWebViewSource
			{
				Html = Configuration.GetWording("CguPageHtmlBody").Replace("{ApplicationVersion}", string.Format("{0}-{1}  Config : {2} V:{3}", 
				AppInfo.VersionString, 
                AppInfo.BuildString, 
                UtilitiesServicesLocator.ConfigurationService.GetParameter("DebugPage.Environment"),
				UtilitiesServicesLocator.StorageService.GetObject<int>("CLOUD_CONFIGURATION_CLIENT_VERSION"))
                )

			};
		}
		#endregion

		// Getter et Setter
		#region Gettter et Getter

		public HtmlWebViewSource CguHtml
		{
			get { return _cguHtml; }
			set { SetProperty(ref _cguHtml, value); }
		}
		#endregion
	}
}
