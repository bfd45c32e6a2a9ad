/*
 * Drives a contact popup for one or several candidate profiles. A caller must first run
 * LoadFromProfils or LoadFromProfil. Either one stores the recipients in _profils and the context
 * in _typeContact, sets the signed-in and certified flags and the icon and label for each channel,
 * and only then sets IsOpened. The commands work from that shared state. The SMS, mobile and
 * landline commands read phone numbers from the first profile, close the popup and hand over to
 * the device. The email and proposal commands navigate to SendProposalPage with the profiles and a
 * callType, and ConnectCommand signs the user in and reloads the popup from the stored profiles. A
 * feature flag read once in the constructor chooses between the 550 proposal path and the email
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanteVan.Services.AuthenticateUserService;
using LanteVan.Views.SearchResultPage.ProfilViewModel;
using Network.Authentication.OAuth2.Enumerations;
using Network.Facades.EX032.Models;
using Network.Services;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Serilog;
using Utilities.AOP.SafeCommand;
using Utilities.Services;
using Utilities.Services.ConfigurationService;
using Xamarin.Essentials;

namespace LanteVan.Pages.ContactPopUp
{
    /// <summary>
    /// Every public property raises change notification through SetProperty, so the view follows
    /// each change a load method or command makes. The paired flags IsConnected/IsNotConnected,
    /// IsCertified/IsNotCertified and Is550Activated/Is550Deactivated are each assigned together as
    /// opposites wherever they are set, so the view can bind to either one.
    /// </summary>
    public class PopUpContactViewModel : BindableBase
    {
        /// <summary>
        /// Taken from the static locator when the object is built, not injected. It supplies the
        /// 550 feature flag, every label text and the account-creation URL parameter.
        /// </summary>
        private readonly IConfigurationService _configurationService = UtilitiesServicesLocator.ConfigurationService;
        private INavigationService _navigationService;
        /// <summary>
        /// Supplies CertifiedState, read by both load methods, and ConnectAndCheckCertified, used
        /// by ConnectCommand.
        /// </summary>
        private IAuthenticateUserService _authenticateUserService;

        #region Indexeurs privés

        // Title
        private string _popUpTitle;

        // SMS
        private bool _hasVisualForSMS;
        /// <summary>
        /// Icon names are set only by LoadFromProfil. Each channel gets its normal name, or the
        /// same name with a _disabled suffix when the profile lacks the matching contact value.
        /// </summary>
        private string _imageSMS;

        // Mobile
        private bool _hasVisualForMobile;
        private string _imageMobile;

        // Fixe
        private string _imageFixe;
        private bool _hasVisualForFixe;

        // Email
        private string _imageEmail;
        private bool _hasVisualForEmail;
        /// <summary>
        /// These four hold label texts fetched from configuration wording, not the email address or
        /// the phone numbers themselves.
        /// </summary>
        private string _contactEmail;
        private string _contactTelephoneMobile;
        private string _contactSMS;
        private string _contactFixe;

        // PopUp
        private bool _isOpened;
        private bool _isConnected;
        private bool _isNotConnected;
        private bool _isCertified;
        private bool _isNotCertified;
        /// <summary>
        /// Set to true only in the multi-profile, certified, non-550 path when at least one profile
        /// has no email address.
        /// </summary>
        private bool _hasVisualForInactiveEmail;
        /// <summary>
        /// Fixed in the constructor; no shown code changes either 550 flag afterwards.
        /// </summary>
        private bool _is550Activated;
        private bool _is550Deactivated;

        // Delegate Command
        private DelegateCommand _closingPopUp;
        /// <summary>
        /// All commands are created lazily on first access to their property and then reused.
        /// </summary>
        private DelegateCommand _contactSMSCommand;
        private DelegateCommand _contactMobileCommand;
        private DelegateCommand _contactFixeCommand;
        private DelegateCommand _contactEmailCommand;
        private DelegateCommand _contactProposalCommand550;
        private DelegateCommand _contactProposalCommand;
        private DelegateCommand _createAccountSeldeToCommand;
        private DelegateCommand _connectCommand;

        private bool _fromList;
        /// <summary>
        /// The recipients every command acts on. The phone commands read only _profils[0], while
        /// the email and proposal commands send the whole list. It stays null until a load method
        /// has run.
        /// </summary>
        private List<ProfilViewModel> _profils;
        /// <summary>
        /// Chooses which tag set a command sends. The phone commands have no Dossier case, so in
        /// that context they send no tag.
        /// </summary>
        private TypeContact _typeContact;

        #endregion

        #region Proprétés de Binding

        public string PopUpTitle { get => _popUpTitle; set => SetProperty(ref _popUpTitle, value); }

        public bool HasVisualForSMS { get => _hasVisualForSMS; set => SetProperty(ref _hasVisualForSMS, value); }

        public string ImageSMS { get => _imageSMS; set => SetProperty(ref _imageSMS, value); }

        public bool HasVisualForMobile { get => _hasVisualForMobile; set => SetProperty(ref _hasVisualForMobile, value); }

        public string ImageMobile { get => _imageMobile; set => SetProperty(ref _imageMobile, value); }

        public string ImageFixe { get => _imageFixe; set => SetProperty(ref _imageFixe, value); }

        public bool HasVisualForFixe { get => _hasVisualForFixe; set => SetProperty(ref _hasVisualForFixe, value); }

        public string ImageEmail { get => _imageEmail; set => SetProperty(ref _imageEmail, value); }

        public string ContactEmail { get => _contactEmail; set => SetProperty(ref _contactEmail, value); }

        public string ContactTelephoneMobile { get => _contactTelephoneMobile; set => SetProperty(ref _contactTelephoneMobile, value); }

        public string ContactSMS { get => _contactSMS; set => SetProperty(ref _contactSMS, value); }

        public string ContactFixe { get => _contactFixe; set => SetProperty(ref _contactFixe, value); }

        public bool HasVisualForEmail { get => _hasVisualForEmail; set => SetProperty(ref _hasVisualForEmail, value); }

        /// <summary>
        /// The load methods set this to true only after all other state is in place, and each
        /// outgoing command sets it to false before leaving the popup.
        /// </summary>
        public bool IsOpened { get => _isOpened; set => SetProperty(ref _isOpened, value); }

        public bool IsConnected { get => _isConnected; set => SetProperty(ref _isConnected, value); }

        public bool IsNotConnected { get => _isNotConnected; set => SetProperty(ref _isNotConnected, value); }

        public bool IsCertified { get => _isCertified; set => SetProperty(ref _isCertified, value); }

        public bool IsNotCertified { get => _isNotCertified; set => SetProperty(ref _isNotCertified, value); }

        public bool HasVisualForInactiveEmail { get => _hasVisualForInactiveEmail; set => SetProperty(ref _hasVisualForInactiveEmail, value); }

        public bool Is550Activated { get => _is550Activated; set => SetProperty(ref _is550Activated, value); }

        public bool Is550Deactivated { get => _is550Deactivated; set => SetProperty(ref _is550Deactivated, value); }

        #endregion

        #region Constructeur

        public PopUpContactViewModel(INavigationService navigationService, IAuthenticateUserService authenticateUserService)
        {
            // Récupération des process de l'injection des dépendances
            _navigationService = navigationService;
            _authenticateUserService = authenticateUserService;

            // 550
            Is550Activated = _configurationService.GetFeature("OptionContact550");
            // Read once, so a later change to the configuration feature does not reach an instance
            // that already exists.
            Is550Deactivated = !Is550Activated;
        }

        #endregion

        #region Initialisations

        /// <summary>
        /// Fills the popup for a list of profiles and has three outcomes. A user-credentials
        /// session with exactly one profile goes to LoadFromProfil. A signed-in session with
        /// several profiles offers only the email and proposal options. Without such a session the
        /// profiles are stored and the sign-in prompt is shown. Example: 3 profiles, certified
        /// user, 550 off, one profile without an email address: phone rows hidden,
        /// HasVisualForEmail false, HasVisualForInactiveEmail true.
        /// </summary>
        public async Task LoadFromProfils(List<ProfilViewModel> profils, TypeContact typeContact)
        {
            // Only an OAuth connection of type UserCredentials counts as signed in; any other
            // connection type takes the not-connected branch.
            if (NetworkServiceLocator.ConnectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials)
            {
                // On affiche la liste de téléphones et mails pour l'envoi à plusieurs
                _fromList = true;

                // LoadFromProfil contains no await, so it runs to the end, including setting
                // IsOpened, before this return skips the list-level setup below.
                if (profils.Count == 1)
                {
                    // Cleared here because LoadFromProfil clears it only in its 550 branch.
                    // Without this, a true value left by an earlier multi-profile load would stay
                    // visible.
                    HasVisualForInactiveEmail = false;
                    LoadFromProfil(profils[0], typeContact);
                    return;
                }
                else
                {
                    _typeContact = typeContact;
                    // Plural wording, because this branch handles two or more profiles.
                    PopUpTitle = _configurationService.GetWording("CarouselProfilDetailPageContactProfilsButtonText");

                    if (_authenticateUserService.CertifiedState == CertifiedState.Certified)
                    {
                        IsNotCertified = false;
                        IsCertified = true;

                        // On affiche l'email
                        HasVisualForSMS = HasVisualForMobile = HasVisualForFixe = false;


                        // With the 550 option on, both the active and the inactive email rows are
                        // hidden.
                        if (Is550Activated)
                        {
                            HasVisualForEmail = false;
                            HasVisualForInactiveEmail = false;
                        }
                        else
                        {
                            // A count below 1 means every profile has an address. A missing
                            // Profil, identity or contact counts as having no address through the
                            // null-conditional chain. Example: 3 profiles, one with a null
                            // contact, gives a count of 1, so the inactive row is shown.
                            if (profils.Count(element => string.IsNullOrEmpty(element.Profil?.identiteIndividu?.contact?.adresseMail)) < 1)
                            {
                                HasVisualForEmail = true;
                                HasVisualForInactiveEmail = false;
                                ImageEmail = "cv_detail_contact_details_mail";
                                ContactEmail = _configurationService.GetWording("ContactPopUpSendEmail");
                            }
                            else
                            {
                                HasVisualForEmail = false;
                                HasVisualForInactiveEmail = true;
                            }
                        }
                    }
                    else
                    {
                        // For an uncertified user the channel visuals are not reset here, so they
                        // keep whatever values an earlier load left.
                        IsNotCertified = true;
                        IsCertified = false;
                    }

                    // Stored in both the certified and the uncertified case, so the proposal and
                    // email commands can send the full list.
                    _profils = profils;
                }

                // Reached only in the multi-profile case, because the single-profile case has
                // already returned.
                IsConnected = true;
                IsNotConnected = false;
            }
            else
            {
                IsConnected = false;
                IsNotConnected = true;

                // The profiles, context and title are kept so that a successful sign-in through
                // ConnectCommand can rebuild the popup for the same candidates.
                _typeContact = typeContact;
                // Chooses singular or plural wording by count, so the sign-in prompt reads
                // correctly for one profile or several.
                PopUpTitle = _configurationService.GetWording(profils.Count == 1 ? "CarouselProfilDetailPageContactProfilButtonText" : "CarouselProfilDetailPageContactProfilsButtonText");
                _profils = profils;
            }

            // On ouvre la popup
            IsOpened = true;
        }

        /// <summary>
        /// Fills the popup for one profile. For a certified, signed-in user, each channel gets its
        /// normal icon and label when the profile holds the matching value, or the disabled icon
        /// and the "not available" wording when it does not. Unlike the list path, the rows stay
        /// visible even when a value is missing. The commands check the value again, so tapping a
        /// disabled row does nothing.
        /// </summary>
        public async Task LoadFromProfil(ProfilViewModel profil, TypeContact typeContact)
        {
            _typeContact = typeContact;
            PopUpTitle = _configurationService.GetWording("CarouselProfilDetailPageContactProfilButtonText");

            // The same connection test as LoadFromProfils is repeated because this method can also
            // be called directly.
            if (NetworkServiceLocator.ConnectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials)
            {
                if (_authenticateUserService.CertifiedState == CertifiedState.Certified)
                {
                    IsNotCertified = false;
                    IsCertified = true;

                    // On affiche SMS, Mobile et Fixe
                    HasVisualForSMS = HasVisualForMobile = HasVisualForFixe = true;

                    // Gestion du mail
                    //Si option 550 activée, on cache le mail
                    if (Is550Activated)
                    {
                        HasVisualForEmail = false;
                        HasVisualForInactiveEmail = false;
                    }
                    else
                    {
                        // The email row is shown even without an address and is then labelled as
                        // unavailable; ContactEmailCommand checks the address again and does
                        // nothing.
                        HasVisualForEmail = true;

                        if (!string.IsNullOrEmpty(profil.Profil?.identiteIndividu?.contact?.adresseMail))
                        {
                            ImageEmail = "cv_detail_contact_details_mail";
                            ContactEmail = _configurationService.GetWording("ContactPopUpSendEmail");
                        }
                        else
                        {
                            ImageEmail = "cv_detail_contact_details_mail_disabled";
                            ContactEmail = _configurationService.GetWording("ContactPopUpMethodNotAvailable");
                        }
                    }


                    // Gestion du mode SMS et Mobile
                    if (!string.IsNullOrEmpty(profil.Profil?.identiteIndividu?.contact?.telephone2))
                    {
                        ImageMobile = "cv_detail_contact_details_mobile_phone_call";
                        ContactTelephoneMobile = _configurationService.GetWording("ContactPopUpCallMobile");

                        ImageSMS = "cv_detail_contact_details_sms";
                        ContactSMS = _configurationService.GetWording("ContactPopUpSendSMS");
                    }
                    else
                    {
                        ImageMobile = "cv_detail_contact_details_mobile_phone_call_disabled";
                        ContactTelephoneMobile = _configurationService.GetWording("ContactPopUpMethodNotAvailable");

                        ImageSMS = "cv_detail_contact_details_sms_disabled";
                        ContactSMS = _configurationService.GetWording("ContactPopUpMethodNotAvailable");
                    }

                    // Gestion du mode fixe
                    if (!string.IsNullOrEmpty(profil.Profil?.identiteIndividu?.contact?.telephone1))
                    {
                        ImageFixe = "cv_detail_contact_details_phone_call";
                        ContactFixe = _configurationService.GetWording("ContactPopUpCallLandline");
                    }
                    else
                    {
                        ImageFixe = "cv_detail_contact_details_phone_call_disabled";
                        ContactFixe = _configurationService.GetWording("ContactPopUpMethodNotAvailable");
                    }
                }
                else
                {
                    // As in the list path, an uncertified user gets no per-channel icon or label
                    // updates.
                    IsNotCertified = true;
                    IsCertified = false;
                }

                // Wrapped in a one-element list so the commands can use the same _profils[0] and
                // list code whether one profile or several were loaded.
                _profils = new List<ProfilViewModel> { profil };

                IsConnected = true;
                IsNotConnected = false;
            }
            else
            {
                IsConnected = false;
                IsNotConnected = true;

                // Kept so that ConnectCommand can call LoadFromProfils with this one-element list,
                // which sends it back through this method after sign-in.
                _profils = new List<ProfilViewModel> { profil };
            }

            // On ouvre la popup
            IsOpened = true;
        }

        #endregion

        #region Commandes
        /// <summary>
        /// Only hides the popup; the loaded profiles, context and flags stay in place for the next
        /// opening.
        /// </summary>
        public DelegateCommand ClosingPopUpCommand => _closingPopUp ?? (_closingPopUp = new DelegateCommand(ExecuteClosingPopUpCommand));

        [SafeCommand]
        private void ExecuteClosingPopUpCommand()
        {
            IsOpened = false;
        }

        public DelegateCommand ContactSMSCommand => _contactSMSCommand ?? (_contactSMSCommand = new DelegateCommand(ExecuteContactSMSCommand));

        [SafeCommandAsync]
        private async void ExecuteContactSMSCommand()
        {
            // Needs a load method to have set a non-empty _profils, because this check sits
            // outside the try. When the first profile has no mobile number, the command does
            // nothing at all.
            if (!string.IsNullOrEmpty(_profils[0].Profil?.identiteIndividu?.contact?.telephone2))
            {
                try
                {
                    // A context value with no case here, such as Dossier, sends no tag, but the
                    // SMS composer still opens.
                    switch (_typeContact)
                    {
                        case TypeContact.Result:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Detail_CV::Contact::SMS", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_CV" });
                            break;
                        case TypeContact.Promotion:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Promotion_profil::Detail_CV::Contact::SMS", "eventType=click", "typeClick=Sortie", "PageOfClick=Promotion_profil::Detail_CV" });
                            break;
                        case TypeContact.Proposal:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Detail_proposition::Contact::SMS", "eventType=click", "typeClick=Sortie", "PageOfClick=Promotion_profil::Detail_CV" });
                            break;
                    }

                    // The popup closes first, and the 300 ms pause lets that close take effect
                    // before the app hands over to the system composer.
                    IsOpened = false;

                    await Task.Delay(300);

                    // Xamarin.Essentials SmsMessage takes the body first and the recipient second,
                    // so the message starts empty and is addressed to telephone2.
                    var toSend = new SmsMessage("", _profils[0].Profil?.identiteIndividu?.contact?.telephone2);

                    await Sms.ComposeAsync(toSend);
                }
                catch (FeatureNotSupportedException)
                {
                    // Sms is not supported on this device.
                }
                catch (Exception ex)
                {
                    // Other error has occurred.
                }
            }
        }

        public DelegateCommand ContactMobileCommand => _contactMobileCommand ?? (_contactMobileCommand = new DelegateCommand(ExecuteContactMobileCommand));

        [SafeCommandAsync]
        private async void ExecuteContactMobileCommand()
        {
            // The mobile call uses telephone2, the same number as the SMS command.
            if (!string.IsNullOrEmpty(_profils[0].Profil?.identiteIndividu?.contact?.telephone2))
            {
                try
                {
                    switch (_typeContact)
                    {
                        case TypeContact.Result:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Detail_CV::Contact::Tel_mobile", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_CV" });
                            break;
                        case TypeContact.Promotion:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Promotion_profil::Detail_CV::Contact::Tel_mobile", "eventType=click", "typeClick=Sortie", "PageOfClick=Promotion_profil::Detail_CV" });
                            break;
                        case TypeContact.Proposal:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Detail_proposition::Contact::Tel_mobile", "eventType=click", "typeClick=Sortie", "PageOfClick=Promotion_profil::Detail_CV" });
                            break;
                    }

                    // Same close-then-pause order as the SMS command, here before the dialer
                    // opens.
                    IsOpened = false;

                    await Task.Delay(300);

                    PhoneDialer.Open(_profils[0].Profil?.identiteIndividu?.contact?.telephone2);
                }
                catch (ArgumentNullException anEx)
                {
                    // Number was null or white space
                }
                catch (FeatureNotSupportedException ex)
                {
                    // Phone Dialer is not supported on this device.
                }
                catch (Exception ex)
                {
                    // Other error has occurred.
                }
            }
        }

        public DelegateCommand ContactFixeCommand => _contactFixeCommand ?? (_contactFixeCommand = new DelegateCommand(ExecuteContactFixeCommand));

        [SafeCommandAsync]
        private async void ExecuteContactFixeCommand()
        {
            // The landline call uses telephone1, matching the check in LoadFromProfil that sets
            // the landline icon.
            if (!string.IsNullOrEmpty(_profils[0].Profil?.identiteIndividu?.contact?.telephone1))
            {
                try
                {
                    switch (_typeContact)
                    {
                        case TypeContact.Result:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Detail_CV::Contact::Tel_fixe", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_CV" });
                            break;
                        case TypeContact.Promotion:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Promotion_profil::Detail_CV::Contact::Tel_fixe", "eventType=click", "typeClick=Sortie", "PageOfClick=Promotion_profil::Detail_CV" });
                            break;
                        case TypeContact.Proposal:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Detail_proposition::Contact::Tel_fixe", "eventType=click", "typeClick=Sortie", "PageOfClick=Promotion_profil::Detail_CV" });
                            break;
                    }

                    IsOpened = false;

                    await Task.Delay(300);

                    PhoneDialer.Open(_profils[0].Profil?.identiteIndividu?.contact?.telephone1);
                }
                catch (ArgumentNullException anEx)
                {
                    // Number was null or white space
                }
                catch (FeatureNotSupportedException ex)
                {
                    // Phone Dialer is not supported on this device.
                }
                catch (Exception ex)
                {
                    // Other error has occurred.
                }
            }
        }

        public DelegateCommand ContactEmailCommand => _contactEmailCommand ?? (_contactEmailCommand = new DelegateCommand(ExecuteContactEmailCommand));

        [SafeCommand]
        private void ExecuteContactEmailCommand()
        {
            try
            {
                // Runs only when every stored profile has an email address. If even one lacks it,
                // no tag is sent and no navigation happens, which is what makes a disabled
                // single-profile email row do nothing.
                if (_profils.Count(element => string.IsNullOrEmpty(element.Profil?.identiteIndividu?.contact?.adresseMail)) < 1)
                {
                    switch (_typeContact)
                    {
                        case TypeContact.Result:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Detail_CV::Contact::Mail", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_CV" });
                            break;
                        case TypeContact.Promotion:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Promotion_profil::Detail_CV::Contact::Mail", "eventType=click", "typeClick=Sortie", "PageOfClick=Promotion_profil::Detail_CV" });
                            break;
                        case TypeContact.Dossier:
                            // The Dossier tag adds the number of profiles, so 4 profiles produce a
                            // name ending in Envoi_mail::4.
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Selection_cv::Dossier::Envoi_mail::" + _profils.Count.ToString(), "eventType=click", "typeClick=A", "PageOfClick=Selection_cv::Dossier" });
                            break;
                        case TypeContact.Proposal:
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                                { "Name=Detail_proposition::Contact::Mail", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_proposition" });
                            break;
                    }

                    // On envoi la proposition
                    NavigationParameters navParams = new NavigationParameters();
                    // Passes the underlying Profil objects rather than the view models. All three
                    // sending commands give SendProposalPage these same two keys and differ only
                    // in callType: "email", "proposition550" or "proposition".
                    navParams.Add("profils", _profils.Select(profilVm => profilVm.Profil).ToList());
                    navParams.Add("callType", "email");

                    _navigationService.NavigateAsync("SendProposalPage", navParams);
                }
            }
            catch (Exception ex)
            {
                // Failures while tagging or building the navigation are logged as errors and the
                // popup stays as it was.
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur d'envoi de proposition par e-mail");
            }
        }

        /// <summary>
        /// Unlike the email command, this one does not check for email addresses; it tags and
        /// navigates for the stored profiles whatever their contact data.
        /// </summary>
        public DelegateCommand ContactProposalCommand550 => _contactProposalCommand550 ?? (_contactProposalCommand550 = new DelegateCommand(ExecuteContactProposalCommand550));

        [SafeCommand]
        private void ExecuteContactProposalCommand550()
        {
            try
            {
                // The Dossier tag here also ends with the profile count, in the form
                // Envoi_mail_avec_proposition::n.
                switch (_typeContact)
                {
                    case TypeContact.Result:
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                            { "Name=Detail_CV::Contact::Mail_et_proposition", "eventType=click", "typeClick=Navigation", "PageOfClick=Detail_CV" });
                        break;
                    case TypeContact.Promotion:
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                            { "Name=Promotion_profil::Detail_CV::Contact::Mail_et_proposition", "eventType=click", "typeClick=Navigation", "PageOfClick=Promotion_profil::Detail_CV" });
                        break;
                    case TypeContact.Dossier:
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                            { "Name=Selection_cv::Dossier::Envoi_mail_avec_proposition::" + _profils.Count.ToString(), "eventType=click", "typeClick=Navigation", "PageOfClick=Selection_cv::Dossier" });
                        break;
                    case TypeContact.Proposal:
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                            { "Name=Detail_proposition::Contact::Mail_et_proposition", "eventType=click", "typeClick=Navigation", "PageOfClick=Selection_cv::Dossier" });
                        break;
                }

                // On envoi la proposition 550
                NavigationParameters navParams = new NavigationParameters();
                navParams.Add("profils", _profils.Select(profilVm => profilVm.Profil).ToList());
                navParams.Add("callType", "proposition550");


                _navigationService.NavigateAsync("SendProposalPage", navParams);
            }
            catch (Exception ex)
            {
                // Failures on this path are logged at warning level, while the other proposal and
                // email paths log at error level.
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Erreur d'envoi de proposition 550");
            }
        }

        /// <summary>
        /// Sends the plain proposal with callType "proposition". It does not check contact data and
        /// does not close the popup before navigating.
        /// </summary>
        public DelegateCommand ContactProposalCommand => _contactProposalCommand ?? (_contactProposalCommand = new DelegateCommand(ExecuteContactProposalCommand));

        [SafeCommand]
        private void ExecuteContactProposalCommand()
        {
            try
            {
                switch (_typeContact)
                {
                    case TypeContact.Result:
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                            { "Name=Detail_CV::Contact::Proposition", "eventType=click", "typeClick=Navigation", "PageOfClick=Detail_CV" });
                        break;
                    case TypeContact.Promotion:
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                            { "Name=Promotion_profil::Detail_CV::Contact::Proposition", "eventType=click", "typeClick=Navigation", "PageOfClick=Promotion_profil::Detail_CV" });
                        break;
                    case TypeContact.Dossier:
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                            { "Name=Selection_cv::Dossier::Envoi_proposition::" + _profils.Count.ToString(), "eventType=click", "typeClick=A", "PageOfClick=Selection_cv::Dossier" });
                        break;
                    // The Proposal context sends no tag for this command.
                    case TypeContact.Proposal:
                        break;
                }

                // On envoi la proposition
                NavigationParameters navParams = new NavigationParameters();
                navParams.Add("profils", _profils.Select(profilVm => profilVm.Profil).ToList());
                navParams.Add("callType", "proposition");


                _navigationService.NavigateAsync("SendProposalPage", navParams);
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur d'envoi de proposition");
            }
        }

        /// <summary>
        /// Opens the URL held in the configuration parameter URL_Creation_Compte_Recruteur in the
        /// system browser after sending the tag; the popup state is left unchanged.
        /// </summary>
        public DelegateCommand CreateAccountSeldeToCommand => _createAccountSeldeToCommand ?? (_createAccountSeldeToCommand = new DelegateCommand(ExecuteCreateAccountSeldeToCommand));

        [SafeCommand]
        private void ExecuteCreateAccountSeldeToCommand()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                { "Name=Incitation_connexion::Contact::Inscription", "eventType=click", "typeClick=Sortie", "PageOfClick=Detail_CV" });

            Browser.OpenAsync(_configurationService.GetParameter("URL_Creation_Compte_Recruteur"));
        }

        /// <summary>
        /// Signs the user in from the popup. It closes the popup, sends the tag, pauses, then
        /// awaits ConnectAndCheckCertified. When that returns true, it pauses again and rebuilds
        /// the popup from the stored profiles and context. When it returns false, the popup stays
        /// closed.
        /// </summary>
        public DelegateCommand ConnectCommand => _connectCommand ?? (_connectCommand = new DelegateCommand(ExecuteConnectCommand));

        [SafeCommandAsync]
        private async void ExecuteConnectCommand()
        {
            try
            {
                IsOpened = false;

                UtilitiesServicesLocator.TagCommanderService.SendTags(new string[]
                    { "Name=Detail_CV::Incitation_connexion::Contact::Connexion", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });

                await Task.Delay(300);

                // The returned boolean alone decides whether the popup is rebuilt; the certified
                // state is read again inside LoadFromProfils through CertifiedState.
                var authentificate = await _authenticateUserService.ConnectAndCheckCertified();

                if (authentificate)
                {
                    await Task.Delay(300);

                    // Uses the _profils and _typeContact stored by the not-connected branch of
                    // either load method. A single stored profile goes back through LoadFromProfil
                    // because its count is 1, and the reload reopens the popup with the new
                    // connected and certified flags.
                    await LoadFromProfils(_profils, _typeContact);
                }
            }
            catch (Exception ex)
            {
                // Any failure during sign-in or reload is logged, and the popup stays closed from
                // the earlier step.
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de Connexion");
            }
        }

        #endregion
    }
}
