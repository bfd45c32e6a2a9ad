/*
 * Drives a swipeable detail view over a list of profile view models: navigation parameters supply
 * the list, the starting position and the context (search result, folder, promotion or proposal),
 * and the view model keeps CurrentItem, Index and NumberOfProfils in step while preloading the
 * neighbours of the shown item. Commands act on CurrentItem: retaining, extending or rejecting a
 * promoted profile, adding it to or removing it from folders, reporting it, opening its portfolio
 * documents and opening the contact popup. Most long calls run inside the shared busy dialog, and
 * errors are caught and logged. Commands that need a connected user offer a connection prompt and
 * then run themselves again. A messaging subscription made in the constructor lets a favourite
 * toggle remove the profile, and Destroy ends that subscription.
 */
using Network.Facades.EX005.Models;
using Network.Facades.EX006;
using Network.Facades.EX018;
using Network.Facades.EX032;
using Network.Facades.EX032.Models;
using Network.Facades.EX032.Models.Response;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Utilities;
using Utilities.AOP.SafeCommand;
using Utilities.Services;
using Utilities.Services.BusyIndicatorService;
using Utilities.Services.ConfigurationService;
using Utilities.StorageService;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanteVan.ViewModels
{
    public class CarouselViewProfilDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Stores the injected services and builds the contact popup view model. The favourite
        /// subscription is made before the fields are assigned, but its callback only runs when a
        /// message arrives, so by then the services are set.
        /// </summary>
        public CarouselViewProfilDetailViewModel(INavigationService navigationService, IPageDialogService dialogService, IBusyIndicatorService busyIndicatorService, Services.AuthenticateUserService.IAuthenticateUserService authenticateUserService, Services.FolderManagerService.IFolderManagerService folderManagerService, IStorageService storageService) : base(navigationService)
        {
            // Reacts when a profile view model sends "ProfilFavorite". The profile is dropped from
            // the carousel only when this page was opened on the favourites folder, because
            // unfavouriting there means the profile no longer belongs to the list on screen.
            MessagingCenter.Subscribe<Views.SearchResultPage.ProfilViewModel.ProfilViewModel, string>(this, "ProfilFavorite", async (sender, arg) =>
            {
                // _idFolder is only set when the page is opened from a folder, and it stays 0
                // otherwise. Profiles opened from search results or promotions are therefore left
                // in place and get no snackbar.
                if (_idFolder == _folderManagerService.FavoritFolder.idDossier)
                {
                    await RemoveElementFromList();

                    CurrentItem.SnackBarMessage = _configurationService.GetWording("CarouselProfilDetailPageSnackBarProfilRemovedFromSelection");
                    CurrentItem.DisplaySnackBar();
                }
            });

            _storageService = storageService;
            _folderManagerService = folderManagerService;
            _dialogService = dialogService;
            _busyIndicatorService = busyIndicatorService;
            _authenticateUserService = authenticateUserService;
            
            // The contact popup shares the navigation and authentication services.
            // ExecuteOpenContactPopUpCommand fills it from CurrentItem each time it opens.
            ContactViewModel = new Pages.ContactPopUp.PopUpContactViewModel(navigationService, authenticateUserService);
        }

        #region ChangedItem

        private DelegateCommand _changedItemCommand;

        /// <summary>
        /// The command is created on first read and the same instance is reused, which is the lazy
        /// pattern used for every command here.
        /// </summary>
        public DelegateCommand ChangedItemCommand => _changedItemCommand ?? (_changedItemCommand = new DelegateCommand(ExecuteChangedItemCommand));

        /// <summary>
        /// Sends the screen-view tag for the shown profile. OnNavigatedTo calls it after setting
        /// _navigated and _isPDP, and the view can call it again through ChangedItemCommand as the
        /// user swipes.
        /// </summary>
        private void ExecuteChangedItemCommand()
        {
            // _navigated is false until OnNavigatedTo runs and again after OnNavigatedFrom, so
            // changes of item while the page is not shown send no tag.
            if (_navigated)
            {
                // The tag name depends on whether the page was opened for a promoted profile (the
                // "StatutPDP" parameter). Otherwise the plain detail name is used.
                if (!_isPDP)
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Detail_CV", "eventType=screen" });
                }
                else
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Promotion_profil::Detail_CV", "eventType=screen" });

                }
            }
        }
        #endregion

        private Views.SearchResultPage.ProfilViewModel.ProfilViewModel _currentItem;

        /// <summary>
        /// The profile the commands act on. OnNavigatedTo sets it from SearchResult at the passed
        /// index, and RemoveElementFromList moves it when the last profile is removed.
        /// </summary>
        public Views.SearchResultPage.ProfilViewModel.ProfilViewModel CurrentItem
        {
            get
            {
                return _currentItem;
            }
            set
            {
                SetProperty(ref _currentItem, value);
            }
        }


        #region PDP

        private bool _displayActionSheetPDP;
        /// <summary>
        /// Set once in OnNavigatedTo when "StatutPDP" is present. It selects the promotion tag
        /// names and never goes back to false within this view model's life.
        /// </summary>
        private bool _isPDP;

        /// <summary>
        /// Turned on in OnNavigatedTo for promoted profiles so the view shows the retain, extend
        /// and reject actions.
        /// </summary>
        public bool DisplayActionSheetPDP
        {
            get
            {
                return _displayActionSheetPDP;
            }
            set
            {
                SetProperty(ref _displayActionSheetPDP, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la liste des motifs de refus des profils.
        /// </summary>
        private List<CodeLibelleLibelleLongFragRecruteur> _listeMotifsRefusProfil;
        /// <summary>
        /// Filled from the nomenclature service each time the reject command runs. It is the source
        /// for the reason pills of the refusal sheet.
        /// </summary>
        public List<CodeLibelleLibelleLongFragRecruteur> ListeMotifsRefusProfil
        {
            get
            {
                return _listeMotifsRefusProfil;
            }
            set
            {
                SetProperty(ref _listeMotifsRefusProfil, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la raison de refus selectionnée depuis les pills.
        /// </summary>
        private CodeLibelleLibelleLongFragRecruteur _selectedRaisonRefusPDP;
        /// <summary>
        /// Must be non-null before SendRejectPromotionCommand sends anything, and its code is the
        /// reason passed to the reject call. The close and cancel commands clear it.
        /// </summary>
        public CodeLibelleLibelleLongFragRecruteur SelectedRaisonRefusPDP
        {
            get
            {
                return _selectedRaisonRefusPDP;
            }
            set
            {
                SetProperty(ref _selectedRaisonRefusPDP, value);
            }
        }

        private bool _showRefusePromotion;
        /// <summary>
        /// Shows or hides the refusal-reason sheet. ExecuteRejectPDPCommand opens it once the
        /// reasons are loaded, and the send, close and cancel commands close it.
        /// </summary>
        public bool ShowRefusePromotion
        {
            get
            {
                return _showRefusePromotion;
            }
            set
            {
                SetProperty(ref _showRefusePromotion, value);
            }
        }

        private DelegateCommand _acceptPDPCommand;
        /// <summary>
        /// Bound to the accept action for a promoted profile. The work happens in AcceptPDP, shown
        /// under the busy dialog.
        /// </summary>
        public DelegateCommand AcceptPDPCommand => _acceptPDPCommand ??
                    (_acceptPDPCommand = new DelegateCommand(ExecuteAcceptPDPCommand));


        /// <summary>
        /// Hands the AcceptPDP task to the busy dialog. AcceptPDP catches and logs its own
        /// exceptions, so failures of the call surface only as a warning in the log.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteAcceptPDPCommand()
        {
            try
            {
                _busyIndicatorService.ShowBusyDialog(AcceptPDP(), "DefaultBusyDialogView");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Envoie de la retenue d'une pdp
        /// </summary>
        private async Task AcceptPDP()
        {
            try
            {
                // The exit-click tag goes out before the call, so it is sent even when the call
                // fails.
                UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Promotion_profil::Detail_CV::Retenir::Retenir", "eventType=click", "typeClick=Sortie", "PageOfClick=Promotion_profil::Detail_CV" });

                // The server answers with a flag. Only a true result changes the local state, and
                // a false result leaves the status and label as they were.
                bool success = await EX005_Proposition.RetainPromotion(CurrentItem.IDPDP);
                if (success)
                {
                    // Updates the shown profile in place with the new status and its configured
                    // label, so the view reflects the change without reloading the profile.
                    CurrentItem.StatusPromotedProfil = Pages.Acceuil.OngletDossier.StatutPDP.RETENUE;

                    CurrentItem.LibelleEtatElementRecrutement = _configurationService.GetWording("CarouselProfilDetailPagePromotedProfilRetainedStatusLabel");
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Erreur de la retenur d'une pdp");
            }
        }

        private DelegateCommand _retainPDPCommand;
        /// <summary>
        /// Bound to the extend action for a promoted profile. The actual call is ProlongPDP.
        /// </summary>
        public DelegateCommand RetainPDPCommand => _retainPDPCommand ??
                    (_retainPDPCommand = new DelegateCommand(ExecuteRetainPDPCommand));

        [SafeCommandAsync]
        private async void ExecuteRetainPDPCommand()
        {
            try
            {
                UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Promotion_profil::Detail_CV::Conserver", "eventType=click", "typeClick=A", "PageOfClick=Promotion_profil::Detail_CV" });
                // ProlongPDP has no catch of its own, so what happens to its exceptions depends on
                // the busy dialog service. The catch here only covers the tag call and starting
                // the dialog.
                _busyIndicatorService.ShowBusyDialog(ProlongPDP(), "DefaultBusyDialogView");
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Erreur de la prolongation de PDP");
            }

        }

        /// <summary>
        /// Envoie la prolongation de la pdp
        /// </summary>
        private async Task ProlongPDP()
        {
            // Same pattern as AcceptPDP: a true result sets the kept status and label on
            // CurrentItem, and a false result changes nothing.
            bool success = await EX005_Proposition.ExtendPromotion(CurrentItem.IDPDP);
            if (success)
            {
                CurrentItem.StatusPromotedProfil = Pages.Acceuil.OngletDossier.StatutPDP.CONSERVEE;

                CurrentItem.LibelleEtatElementRecrutement = _configurationService.GetWording("CarouselProfilDetailPagePromotedProfilProlongedStatusLabel");
            }
        }

        private DelegateCommand _rejectPDPCommand;
        /// <summary>
        /// First step of a rejection: it only loads the reasons and opens the sheet.
        /// SendRejectPromotionCommand does the actual reject call.
        /// </summary>
        public DelegateCommand RejectPDPCommand => _rejectPDPCommand ??
                    (_rejectPDPCommand = new DelegateCommand(ExecuteRejectPDPCommand));

        /// <summary>
        /// Any failure, including one in the nomenclature call, is logged as an error and leaves
        /// the sheet closed, because ShowRefusePromotion is set only after the list is assigned.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteRejectPDPCommand()
        {
            try
            {
                UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Promotion_profil::Detail_CV::Rejeter", "eventType=click", "typeClick=A", "PageOfClick=Promotion_profil::Detail_CV" });

                // Récupération des motifs de refus depuis le service des nomenclatures
                Nomenclatures nomenclatures = await Services.ReferentielsService.GetEX018NOMENCLATURE();
                // The reasons are assigned before the sheet opens so the pills are populated when
                // it appears.
                ListeMotifsRefusProfil = nomenclatures.listeMotifsRefusProfil;
                nomenclatures = null;
                ShowRefusePromotion = true;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de rejet de PDP");
            }
        }

        private DelegateCommand _sendRejectPromotionCommand;
        /// <summary>
        /// Bound to the confirm button of the refusal sheet.
        /// </summary>
        public DelegateCommand SendRejectPromotionCommand => _sendRejectPromotionCommand ??
                                (_sendRejectPromotionCommand = new DelegateCommand(ExecuteSendRejectPromotionCommand));

        [SafeCommandAsync]
        private async void ExecuteSendRejectPromotionCommand()
        {
            try
            {
                // Without a selected reason no call is made and the sheet stays open behind the
                // alert, so the user can pick a reason and confirm again.
                if (SelectedRaisonRefusPDP != null)
                {
                    // The sheet is closed before the call so it is gone whatever the call returns.
                    // SelectedRaisonRefusPDP is kept set because SendRejectCall reads its code.
                    ShowRefusePromotion = false;

                    // Waits 300 ms after closing the sheet before the busy dialog is started.
                    await Task.Delay(300);

                    _busyIndicatorService.ShowBusyDialog(SendRejectCall(), "DefaultBusyDialogView");

                }
                else
                {
                    // Alert shown when confirm is pressed with no reason picked. The texts come
                    // from the configured wording.
                    await _dialogService.DisplayAlertAsync(_configurationService.GetWording("PropositionDetailPageRejectAlertNoReasonSelectedTitle"),
                                                                          _configurationService.GetWording("PropositionDetailPageRejectAlertNoReasonSelectedMessage"),
                                                                          _configurationService.GetWording("Global.Ok"));
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de rejet de promotion");
            }
        }

        /// <summary>
        /// Envoie au refus d'une pdp
        /// </summary>
        private async Task SendRejectCall()
        {
            // Sends the exit-click tag for the confirmed rejection before the service call.
            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Promotion_profil::Detail_CV::Rejeter::Rejeter", "eventType=click", "typeClick=Sortie", "PageOfClick=Promotion_profil::Detail_CV" });

            // Sends the promotion id with the code of the chosen reason. On success the profile
            // gets the not-retained status and its configured label.
            bool success = await EX005_Proposition.RejectPromotion(CurrentItem.IDPDP, SelectedRaisonRefusPDP.code);
            if (success)
            {
                CurrentItem.StatusPromotedProfil = Pages.Acceuil.OngletDossier.StatutPDP.NON_RETENUE;

                CurrentItem.LibelleEtatElementRecrutement = _configurationService.GetWording("CarouselProfilDetailPagePromotedProfilRejectedStatusLabel");
            }
        }

        #endregion


        #region SearchResult

        /// <summary>
        /// The carousel source. OnNavigatedTo takes it from the caller, the load-more command
        /// appends to it, and RemoveElementFromList shrinks it.
        /// </summary>
        private ObservableCollection<Views.SearchResultPage.ProfilViewModel.ProfilViewModel> _searchResult;

        /// <summary>
        /// Position received in the "index" navigation parameter. It is used only to pick the first
        /// item and preload its neighbours.
        /// </summary>
        private int _fullListIndex;
        /// <summary>
        /// Total announced by the caller. It can be larger than SearchResult.Count while further
        /// pages are not loaded, which is what the load-more command checks.
        /// </summary>
        private int _numberOfProfils;
        /// <summary>
        /// Position of the shown item in SearchResult, kept in step with CurrentItem by the view.
        /// </summary>
        private int _index;

        public ObservableCollection<Views.SearchResultPage.ProfilViewModel.ProfilViewModel> SearchResult
        {
            get
            {
                return _searchResult;
            }
            set
            {
                SetProperty(ref _searchResult, value);
            }
        }
        public int NumberOfProfils
        {
            get
            {
                return _numberOfProfils;
            }
            set
            {
                SetProperty(ref _numberOfProfils, value);
            }
        }

        /// <summary>
        /// Setting Index preloads the items on both sides of the new value before the change is
        /// raised. For example, moving to 4 loads items 3 and 5, when they exist within
        /// NumberOfProfils.
        /// </summary>
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                // LoadOthers receives the new value directly, because _index still holds the old
                // one at this point.
                LoadOthers(value);
                SetProperty(ref _index, value);
            }
        }

        #endregion


        /// <summary>
        /// Bound to the visibility of the report-reason sheet.
        /// </summary>
        private bool _reportVisualOpen;
        /// <summary>
        /// Bound to the visibility of the create-folder popup.
        /// </summary>
        private bool _openAddToFolder;


        #region EditProfil

        public bool ReportVisualOpen
        {
            get
            {
                return _reportVisualOpen;
            }
            set
            {
                SetProperty(ref _reportVisualOpen, value);
            }
        }

        public bool OpenAddToFolder
        {
            get
            {
                return _openAddToFolder;
            }
            set
            {
                SetProperty(ref _openAddToFolder, value);
            }
        }

        private Command _addFolderCommand;
        /// <summary>
        /// Starts adding the profile to a folder. The chosen folder comes back through
        /// OnNavigatedTo under the "FolderChoicePageViewModel" key.
        /// </summary>
        public Command AddFolderCommand => _addFolderCommand ??
                    (_addFolderCommand = new Command(ExecuteAddFolderCommand));

        /// <summary>
        /// Only a user-credentials connection may choose a folder. Any other connection type gets a
        /// prompt offering to connect.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteAddFolderCommand()
        {
            try
            {
                if (Network.Services.NetworkServiceLocator.ConnectionService.OAuth2TokenStore.OAuthConnectionType == Network.Authentication.OAuth2.Enumerations.OAuthConnectionType.UserCredentials)
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Detail_CV::Ajout_CV_dossier", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });
                    // After the folder choice page returns, OnNavigatedTo either opens the
                    // create-folder popup or adds the profile to the chosen folder.
                    await NavigationService.NavigateAsync("FolderChoicePage");
                }
                else
                {
                    // The alert returns true for the connect button and false for cancel. Cancel
                    // ends the command with nothing done.
                    var answer = await _dialogService.DisplayAlertAsync(
                                            _configurationService.GetWording("FolderAddPopUpNotConnectedTitle"),
                                            _configurationService.GetWording("FolderAddPopUpNotConnectedMessage"),
                                            _configurationService.GetWording("SaveAbonnementConnectionPopUpConnect"),
                                            _configurationService.GetWording("SaveAbonnementConnectionPopUpCancel")
                        );

                    if (answer)
                    {
                        // Connects the user and reports whether the account is certified. When it
                        // is not, the command ends without a retry.
                        bool isCertified = await _authenticateUserService.ConnectAndCheckCertified();
                        if (isCertified)
                        {
                            // Runs the command again from the top so the connection type is
                            // checked anew. If the user is still not connected with credentials,
                            // the prompt appears again.
                            ExecuteAddFolderCommand();
                        }
                    }
                }
            }
            catch (Exception exWS)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(exWS, "Erreur d'ajout de dossier");
            }
        }

        private Command<ElementRecrutement> _removeFromFolderCommand;
        /// <summary>
        /// The parameter is the folder entry tapped in the view. It carries the folder id and the
        /// list of folders that contain the profile.
        /// </summary>
        public Command<ElementRecrutement> RemoveFromFolderCommand => _removeFromFolderCommand ??
                    (_removeFromFolderCommand = new Command<ElementRecrutement>(ExecuteRemoveFromFolderCommand));

        /// <summary>
        /// Removal needs a confirmation. The confirm and cancel choices each send their own tag,
        /// and only a successful server removal changes local state.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteRemoveFromFolderCommand(ElementRecrutement elementRecrutement)
        {
            try
            {
                UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Detail_CV::Suppr_CV_dossier", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });
                // Looks up the folder name for the message. When no entry matches, the name is
                // null and string.Replace removes the placeholder from the text.
                string name = elementRecrutement.listeDossierContenantLeProfil.FirstOrDefault(x => x.idDossier == elementRecrutement.idDossier)?.nomDossier;
                string body = _configurationService.GetWording("CarouselProfilDetailPagePopUpRemoveFolderMessage").Replace("<FOLDER_NAME>", name);
                var confirmed = await _dialogService.DisplayAlertAsync(_configurationService.GetWording("CarouselProfilDetailPagePopUpRemoveFolderTitle"),
                    body,
                     _configurationService.GetWording("Global.Ok"),
                    _configurationService.GetWording("Global.Cancel"));

                if (confirmed)
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Detail_CV::Suppr_CV_dossier::Valider", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });
                    // The folder service reports success as a bool. On false nothing local changes
                    // and no snackbar is shown.
                    bool successful = await _folderManagerService.RemoveProfilFromFolder(CurrentItem.Profil, elementRecrutement);
                    if (successful)
                    {
                       
                        // When the page was opened on the folder the profile was just removed
                        // from, the profile leaves the carousel. Otherwise only that folder entry
                        // leaves the profile.
                        if (_idFolder == elementRecrutement.idDossier)
                        {
                            await RemoveElementFromList();
                        }
                        else
                        {
                            // Drops the folder entry from the profile's own list. When none are
                            // left, the profile switches to its no-folder look.
                            CurrentItem.SubElementRecrutement.Remove(elementRecrutement);

                            if (CurrentItem.SubElementRecrutement.Count < 1) CurrentItem.ChangeVisualNoFolder();
                        }

                        // The snackbar is shown on CurrentItem, which after RemoveElementFromList
                        // may be a different profile from the one removed.
                        CurrentItem.SnackBarMessage = _configurationService.GetWording("CarouselProfilDetailPageSnackBarProfilRemovedFromFolder");
                        CurrentItem.DisplaySnackBar();
                    }
                }
                else
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Detail_CV::Suppr_CV_dossier::Annuler", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de suppression de dossier");
            }
        }

        /// <summary>
        /// Takes CurrentItem out of the carousel and shows a neighbour. Also called from the
        /// favourite message handler.
        /// </summary>
        public async Task RemoveElementFromList()
        {
            // Removing the only profile leaves nothing to show, so the list is cleared and the
            // page goes back.
            if (NumberOfProfils == 1)
            {
                SearchResult.Clear();
                await NavigationService.GoBackAsync();
            }
            else
            {
                // When the last item is removed, CurrentItem and Index move back one before the
                // removal. For example, with 3 profiles at index 2: CurrentItem becomes item 1,
                // Index becomes 1, then item 2 is removed, leaving 2 profiles.
                if (Index == NumberOfProfils - 1)
                {
                    int oldIndex = Index;
                    CurrentItem = SearchResult[Index-1];
                    // The Index setter runs LoadOthers(1) here, while the old last item is still
                    // in the list, so the preload stays in range.
                    Index = oldIndex - 1;
                    SearchResult.RemoveAt(oldIndex);
                }
                else
                {
                    // For any other position the following item slides into the same index. For
                    // example, removing index 1 of 3 puts the old item 2 at index 1.
                    SearchResult.RemoveAt(Index);      
                }
                // All items are marked as not loaded, because LoadAllInformations receives the
                // position and total, which change after a removal.
                foreach (Views.SearchResultPage.ProfilViewModel.ProfilViewModel item in SearchResult)
                {
                    item.HasLoaded = false;
                }
                // The total is taken from the list itself from here on, not from the count the
                // caller announced.
                NumberOfProfils = SearchResult.Count;
                // Reloads the item now at Index, then its neighbours. With 2 profiles left at
                // index 1, only item 0 is preloaded, since 1 is not less than 2 - 1.
                SearchResult[Index].LoadAllInformations(Index, NumberOfProfils);
                LoadOthers(Index);
            }
        }

        private DelegateCommand _reportProfil;
        /// <summary>
        /// Opens the report-reason sheet for the shown profile.
        /// </summary>
        public DelegateCommand ReportProfilCommand => _reportProfil ??
           (_reportProfil = new DelegateCommand(ExecuteReportProfilCommand));

        /// <summary>
        /// Same connection rule as adding to a folder: only a user-credentials connection can
        /// report, and other types get a connect prompt followed by a retry.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteReportProfilCommand()
        {
            try
            {
                if (Network.Services.NetworkServiceLocator.ConnectionService.OAuth2TokenStore.OAuthConnectionType == Network.Authentication.OAuth2.Enumerations.OAuthConnectionType.UserCredentials)
                {

                    // The reasons are read once from a wording entry holding a JSON array of code
                    // and label pairs, then kept for later openings. Invalid JSON throws and is
                    // logged by the catch below.
                    if (ListRaisonSignalement == null)
                        ListRaisonSignalement = JsonSerializer.Deserialize<List<CodeLibelle>>(_configurationService.GetWording("ReportProfilReasonListReasonCodeLibelle"));

                    // Opening the sheet only sets the flag. The report itself is sent by
                    // ReportUserCommand.
                    ReportVisualOpen = true;
                }
                else
                {
                    var answer = await _dialogService.DisplayAlertAsync(
                                            _configurationService.GetWording("CarouselProfilDetailPagePopUpReportProfilTitle"),
                                            _configurationService.GetWording("ReportProfilPopUpMessageText"),
                                            _configurationService.GetWording("ReportProfilPopUpConnectButton"),
                                            _configurationService.GetWording("ReportProfilPopUpCancelButton")
                        );

                    if (answer)
                    {
                        bool isCertified = await _authenticateUserService.ConnectAndCheckCertified();
                        if (isCertified)
                        {
                            // Re-runs the command after a certified connection so the connection
                            // type is checked again before the sheet opens.
                            ExecuteReportProfilCommand();
                        }
                    }
                }
            }
            catch (Exception exWS)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(exWS, "Traitement des abonnements suppression");
            }
        }

        private DelegateCommand _reportUserCommand;
        /// <summary>
        /// Bound to the confirm button of the report sheet.
        /// </summary>
        public DelegateCommand ReportUserCommand => _reportUserCommand ??
                    (_reportUserCommand = new DelegateCommand(ExecuteReportUserCommand));

        /// <summary>
        /// A reason with an empty or null label counts as no selection, because the label is the
        /// text sent to the server.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteReportUserCommand()
        {
            try
            {
                if (!string.IsNullOrEmpty(SelectedRaisonSignalement?.libelle))
                {
                    ReportVisualOpen = false;
                    await Task.Delay(300);
                    // Waits for ReportProfilCall through the busy dialog before showing the
                    // snackbar, so the message reflects the result.
                    await _busyIndicatorService.ShowBusyDialog(ReportProfilCall(), "DefaultBusyDialogView");
                    // On success ReportProfilCall sets the message first. Otherwise the snackbar
                    // shows whatever message CurrentItem already held.
                    CurrentItem.DisplaySnackBar();
                }
                else
                {
                    _dialogService.DisplayAlertAsync(_configurationService.GetWording("ReportProfilReasonPopUpMissionReasonTitle"),
                        _configurationService.GetWording("ReportProfilReasonPopUpMissionReasonMessage"),
                        _configurationService.GetWording("ReportProfilReasonPopUpMissionReasonButtonText"));
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de dénonciation utilisateur");
            }
        }

        /// <summary>
        /// Sends the report and clears the selected reason. Exceptions are logged and leave the
        /// selection in place.
        /// </summary>
        private async Task ReportProfilCall()
        {
            try
            {
                // The profile is identified by idRci as a string, and the reason by its label
                // rather than its code. No cancellation token is used.
                bool success = await EX032_RestitutionPFCEM.PostReportProfil(new ReportProfil { idRci = CurrentItem.Profil.idRci.ToString(), motif = SelectedRaisonSignalement.libelle }, System.Threading.CancellationToken.None);
                // The 600 ms wait runs inside the task the busy dialog wraps, so it lengthens that
                // task by the same amount.
                await Task.Delay(600);
                if (success)
                {
                    CurrentItem.SnackBarMessage = _configurationService.GetWording("ReportProfilFinished");
                }
                // Clearing the selection means the next report starts with no reason picked.
                SelectedRaisonSignalement = null;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Signalement de profil");
            }
        }


        /// <summary>
        /// Bound to the pills of the report sheet. It is read by ReportUserCommand and cleared
        /// after a send, on close and on cancel.
        /// </summary>
        private CodeLibelle _selectedRaisonSignalement;
        /// <summary>
        /// Obtient et définit la raison de signalement selectionnée depuis les pills.
        /// </summary>
        public CodeLibelle SelectedRaisonSignalement
        {
            get
            {
                return _selectedRaisonSignalement;
            }
            set
            {
                SetProperty(ref _selectedRaisonSignalement, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la liste des raisons de signalements.
        /// </summary>
        private List<CodeLibelle> _listRaisonSignalement;
        /// <summary>
        /// Filled once by ReportProfilCommand from configured JSON. Null until the sheet is first
        /// opened.
        /// </summary>
        public List<CodeLibelle> ListRaisonSignalement
        {
            get
            {
                return _listRaisonSignalement;
            }
            set
            {
                SetProperty(ref _listRaisonSignalement, value);
            }
        }

        #endregion

        #region  Global


        private DelegateCommand _closeReportDialog;
        public DelegateCommand CloseReportDialogCommand => _closeReportDialog ??
                    (_closeReportDialog = new DelegateCommand(ExecuteCloseReportDialogCommand));

        /// <summary>
        /// Shared close action for both sheets. It hides the report and refusal sheets and clears
        /// both selections, so reopening either starts fresh.
        /// </summary>
        [SafeCommand]
        private void ExecuteCloseReportDialogCommand()
        {
            ReportVisualOpen = false;
            SelectedRaisonSignalement = null;
            ShowRefusePromotion = false;
            SelectedRaisonRefusPDP = null;
        }

        private DelegateCommand _cancelRejectProfil;
        public DelegateCommand CancelRejectProfil => _cancelRejectProfil ?? (_cancelRejectProfil = new DelegateCommand(ExecuteCancelRejectProfil));

        /// <summary>
        /// Same reset as closing the sheets, plus the cancel tag for a rejected promotion.
        /// </summary>
        [SafeCommand]
        private void ExecuteCancelRejectProfil()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Promotion_profil::Detail_CV::Rejeter::Annuler", "eventType=click", "typeClick=A", "PageOfClick=Promotion_profil::Detail_CV" });
            ReportVisualOpen = false;
            SelectedRaisonSignalement = null;
            ShowRefusePromotion = false;
            SelectedRaisonRefusPDP = null;
        }


        private Command<Portfolio> _openningProfilDocumentCommand;
        public Command<Portfolio> OpenningProfilDocumentCommand => _openningProfilDocumentCommand ??
                    (_openningProfilDocumentCommand = new Command<Portfolio>(ExecuteOpenningProfilDocument));

        /// <summary>
        /// Opens a portfolio item by its format. Connected and certified users get the content,
        /// connected but uncertified users get an information alert, and users who are not
        /// connected get a prompt to connect.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteOpenningProfilDocument(Portfolio document)
        {
            try
            {
                // The first split is on connection type, the second on certification. Formats
                // other than DOCUMENT, URL and VIDEO do nothing in any branch.
                if (Network.Services.NetworkServiceLocator.ConnectionService.OAuth2TokenStore.OAuthConnectionType == Network.Authentication.OAuth2.Enumerations.OAuthConnectionType.UserCredentials)
                {
                    if (_authenticateUserService.CertifiedState == Services.AuthenticateUserService.CertifiedState.Certified )
                    {
                        TypeDocEnum typeFormat = document.format;
                        switch (typeFormat)
                        {
                            case TypeDocEnum.DOCUMENT:
                                // Documents open through DownloadAndOpenBusyIndicated, which picks
                                // the viewer by platform. Links and videos open in the browser.
                                await _busyIndicatorService.ShowBusyDialog(DownloadAndOpenBusyIndicated(document), "DefaultBusyDialogView");

                                break;
                            case TypeDocEnum.URL:
                            case TypeDocEnum.VIDEO:
                                await Browser.OpenAsync(document.url);
                                break;
                            default:
                                break;
                        }

                    }
                    else
                    {
                        // Connected but not certified: each format only gets an alert with no way
                        // forward. The CV document type has its own wording.
                        TypeDocEnum typeFormat = document.format;
                        switch (typeFormat)
                        {
                            case TypeDocEnum.DOCUMENT:
                                // The CV check compares the type label with the literal "CV". Any
                                // other label takes the generic document wording.
                                if (document.type.libelle == "CV")
                                {
                                    await _dialogService.DisplayAlertAsync(_configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedCVTitle"),
                                                                           _configurationService.GetWording("CarouselProfilDetailPagePortfolioNotCertifiedCVMessage"),
                                                                           _configurationService.GetWording("Global.Ok")
                                                                           );
                                }
                                else
                                {
                                    await _dialogService.DisplayAlertAsync(_configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedDocumentTitle"),
                                                                           _configurationService.GetWording("CarouselProfilDetailPagePortfolioNotCertifiedDocumentMessage"),
                                                                           _configurationService.GetWording("Global.Ok")
                                                                           );
                                }
                                break;
                            case TypeDocEnum.URL:
                                await _dialogService.DisplayAlertAsync(_configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedWebTitle"),
                                                                           _configurationService.GetWording("CarouselProfilDetailPagePortfolioNotCertifiedWebMessage"),
                                                                           _configurationService.GetWording("Global.Ok")
                                                                           );
                                break;
                            case TypeDocEnum.VIDEO:
                                await _dialogService.DisplayAlertAsync(_configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedVideoTitle"),
                                                                           _configurationService.GetWording("CarouselProfilDetailPagePortfolioNotCertifiedVideoMessage"),
                                                                           _configurationService.GetWording("Global.Ok")
                                                                           );
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // Stays false for unknown formats, so those never trigger a connection.
                    bool toConnect = false;

                    TypeDocEnum typeFormat = document.format;
                    switch (typeFormat)
                    {
                        case TypeDocEnum.DOCUMENT:
                            if (document.type.libelle == "CV")
                            {
                                toConnect = await _dialogService.DisplayAlertAsync(_configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedCVTitle"),
                                                                           _configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedCVMessage"),
                                                                           _configurationService.GetWording("ReportProfilPopUpConnectButton"),
                                                                           _configurationService.GetWording("ReportProfilPopUpCancelButton")
                                                                           );
                            }
                            else
                            {
                                toConnect = await _dialogService.DisplayAlertAsync(_configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedDocumentTitle"),
                                                                           _configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedDocumentMessage"),
                                                                           _configurationService.GetWording("ReportProfilPopUpConnectButton"),
                                                                           _configurationService.GetWording("ReportProfilPopUpCancelButton")
                                                                           );
                            }
                            break;
                        case TypeDocEnum.URL:
                            toConnect = await _dialogService.DisplayAlertAsync(_configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedWebTitle"),
                                                                           _configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedWebMessage"),
                                                                           _configurationService.GetWording("ReportProfilPopUpConnectButton"),
                                                                           _configurationService.GetWording("ReportProfilPopUpCancelButton")
                                                                           );
                            break;
                        case TypeDocEnum.VIDEO:
                            toConnect = await _dialogService.DisplayAlertAsync(_configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedVideoTitle"),
                                                                           _configurationService.GetWording("CarouselProfilDetailPagePortfolioNotConnectedVideoMessage"),
                                                                           _configurationService.GetWording("ReportProfilPopUpConnectButton"),
                                                                           _configurationService.GetWording("ReportProfilPopUpCancelButton")
                                                                           );
                            break;
                        default:
                            break;
                    }

                    // Only the connect button of the alert leads to a connection attempt.
                    if (toConnect)
                    {
                        bool isCertified = await _authenticateUserService.ConnectAndCheckCertified();
                        if (isCertified)
                        {
                            // Retries the whole command after a certified connection. The
                            // connection type is then checked again, and the first branch opens
                            // the document.
                            ExecuteOpenningProfilDocument(document);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Ouverture d'un portfolio ");
            }
        }

        /// <summary>
        /// Opens a document on the shown profile. Android can use the in-app PDF page or a download
        /// opened by the system, iOS always uses the in-app page, and other platforms do nothing.
        /// </summary>
        public async Task DownloadAndOpenBusyIndicated(Portfolio document)
        {
            try
            {
                UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Detail_CV::Telecharger_CV_joint", "eventType=click", "typeClick=Telechargement", "PageOfClick=Detail_CV" });
                if (Device.RuntimePlatform == "Android")
                {
                    // The feature flag from configuration selects the in-app PDF page on Android.
                    // Without it, the file is downloaded and handed to the system.
                    if (_configurationService.GetFeature("AndroidPDFViewerEnabled"))
                    {
                        NavigationParameters parameters = new NavigationParameters();
                        // The PDF page receives identifiers, not the file: the document's idGed
                        // under "PdfDocumentStream" and the profile's idRci as a string.
                        parameters.Add("PdfDocumentStream", document.idGed);
                        parameters.Add("idrci", CurrentItem.Profil.idRci.ToString());
                        NavigationService.NavigateAsync("PDFPage", parameters);
                    }
                    else
                    {
                        // Downloads the whole file into memory for the profile and document. No
                        // cancellation is possible.
                        byte[] downloadedBytes = await EX032_RestitutionPFCEM.GetDownloadFileByteArray(CurrentItem.Profil.idRci.ToString(), document.idGed, System.Threading.CancellationToken.None);
                        byte[] bytes = downloadedBytes.ToArray();

                        // The file is stored under idGed plus ".pdf". The path opened below uses
                        // the same name.
                        _storageService.SaveByteObject(document.idGed + ".pdf", bytes);

                        // The path is built from LocalApplicationData and the saved file name, so
                        // it must match the folder where the storage service writes.
                        string localFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                        await Launcher.OpenAsync(new OpenFileRequest { File = new ReadOnlyFile(localFolder + "/" + document.idGed + ".pdf") });
                    }
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    // Same navigation as the Android viewer branch, with no feature check.
                    NavigationParameters parameters = new NavigationParameters();
                    parameters.Add("PdfDocumentStream", document.idGed);
                    parameters.Add("idrci", CurrentItem.Profil.idRci.ToString());
                    NavigationService.NavigateAsync("PDFPage", parameters);
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Erreur de récupération du pdf");
            }
        }
        #endregion

        /// <summary>
        /// Target of the contact popup binding. It is rebuilt from CurrentItem each time the popup
        /// command runs.
        /// </summary>
        public Pages.ContactPopUp.PopUpContactViewModel ContactViewModel { get; set; }

        #region Folder

        private DelegateCommand _closeFolderDialog;
        public DelegateCommand CloseFolderDialogCommand => _closeFolderDialog ??
                    (_closeFolderDialog = new DelegateCommand(ExecuteCloseFolderDialogCommand));

        /// <summary>
        /// Hides the create-folder popup without clearing NomDossier, so the typed name is still
        /// there when the popup reopens.
        /// </summary>
        [SafeCommand]
        private void ExecuteCloseFolderDialogCommand()
        {
            OpenAddToFolder = false;
        }

        private string _nomDossier;
        /// <summary>
        /// Name typed in the create-folder popup, used by CreateFolderAndAddToFolder.
        /// </summary>
        public string NomDossier
        {
            get
            {
                return _nomDossier;
            }
            set
            {
                SetProperty(ref _nomDossier, value);
            }
        }

        private DelegateCommand _createFolderCommand;
        public DelegateCommand CreateFolderCommand => _createFolderCommand ??
                    (_createFolderCommand = new DelegateCommand(ExecuteCreateFolderCommand));

        /// <summary>
        /// Creates a folder with the typed name and adds the shown profile to it.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteCreateFolderCommand()
        {
            try
            {
                // An empty or blank name gets an alert, and the popup stays open for a corrected
                // name.
                if (string.IsNullOrEmpty(NomDossier) || string.IsNullOrWhiteSpace(NomDossier))
                {
                    await _dialogService.DisplayAlertAsync("", _configurationService.GetWording("CarouselProfilDetailPagePopUpCreateFolderAlertTitle"), "Ok");
                }
                else
                {
                    // The popup is closed and a 300 ms pause passes before the busy dialog starts.
                    OpenAddToFolder = false;
                    await Task.Delay(300);
                    // Exceptions from the folder creation and add calls reach this catch and are
                    // logged as errors.
                    await _busyIndicatorService.ShowBusyDialog(CreateFolderAndAddToFolder(), "DefaultBusyDialogView");
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de création de dossier");
            }
        }

        /// <summary>
        /// Creates the folder, then adds the profile to it. Both service calls run in this order
        /// inside the busy dialog.
        /// </summary>
        private async Task CreateFolderAndAddToFolder()
        {
            Dossier folder = await _folderManagerService.CreateDossier(NomDossier);

            // A null result means the add failed, and then nothing local changes. The new folder
            // created just before is not removed.
            ElementRecrutement element = await _folderManagerService.AddProfilToFolder(CurrentItem.Profil, folder);

            // A non-null entry is added to the profile's folder list, which switches the profile
            // to its has-folder look, and a snackbar confirms the add.
            if (element != null)
            {
                CurrentItem.SubElementRecrutement.Add(element);

                if (CurrentItem.SubElementRecrutement.Count > 0)
                    CurrentItem.ChangeVisualHasFolder();
                else
                    CurrentItem.ChangeVisualNoFolder();


                CurrentItem.SnackBarMessage = _configurationService.GetWording("CarouselProfilDetailPageSnackBarProfilAddedToFolder");
                CurrentItem.DisplaySnackBar();
            }
        }

        #endregion
        private DelegateCommand _openContactPopUpCommand;

        /// <summary>
        /// Opens the contact popup for the shown profile.
        /// </summary>
        public DelegateCommand OpenContactPopUpCommand => _openContactPopUpCommand ?? (_openContactPopUpCommand = new DelegateCommand(ExecuteOpenContactPopUpCommand));

        /// <summary>
        /// Sends a tag only for the search result and promotion contexts. Every context then loads
        /// the popup from CurrentItem with the active type.
        /// </summary>
        [SafeCommand]
        private void ExecuteOpenContactPopUpCommand()
        {
            // TypeContactActif is set in OnNavigatedTo from the parameters, and stays at the
            // enum's default when none of the context keys was passed.
            switch (TypeContactActif)
            {
                case Pages.ContactPopUp.TypeContact.Result:
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Detail_CV::Modalites_contact", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });
                    break;
                case Pages.ContactPopUp.TypeContact.Promotion:
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Promotion_profil::Detail_CV::Modalites_contact", "eventType=click", "typeClick=A", "PageOfClick=Promotion_profil::Detail_CV" });
                    break;
                case Pages.ContactPopUp.TypeContact.Proposal:
                    break;
                case Pages.ContactPopUp.TypeContact.Dossier:
                    break;
            }

            ContactViewModel.LoadFromProfil(CurrentItem, TypeContactActif);
        }

        /// <summary>
        /// Reads the navigation parameters in two main cases: returning from the folder chooser, or
        /// opening on a list of profiles. Context keys then set the promotion flags and the contact
        /// type.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Page d'Add to Folder
            if (parameters.ContainsKey("FolderChoicePageViewModel"))
            {
                Dossier chosenFolder = parameters.GetValue<Dossier>("FolderChoicePageViewModel");
                // An id of -1 from the folder chooser opens the create-folder popup instead of
                // adding the profile to an existing folder.
                if (chosenFolder.idDossier == -1)
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Detail_CV::Ajout_CV_dossier::Creer_dossier", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });
                    OpenAddToFolder = true;
                }
                else
                {
                    // Adds CurrentItem to the chosen folder. The returned task is not awaited, so
                    // navigation handling continues while the add runs under the busy dialog.
                    AddToFolderBusyIndicated(CurrentItem, chosenFolder);
                }
            }
            else if (parameters.ContainsKey("index"))
            {
                // Opening on a list requires "index", "numberOfProfils" and "profils" together. A
                // missing key or mismatched type fails here.
                _fullListIndex = parameters.GetValue<int>("index");
                string numberOfProfils = parameters.GetValue<string>("numberOfProfils");
                // Only the first word of the count text is parsed. A value such as "42 xyz" gives
                // 42, while a non-numeric first word throws FormatException.
                string[] splittedNumberOfProfils = numberOfProfils.Split(' ');
                NumberOfProfils = Int32.Parse(splittedNumberOfProfils[0]);
                // The caller's collection is used as is, so removals and load-more additions on
                // this page also change it for the caller.
                SearchResult = parameters.GetValue<ObservableCollection<Views.SearchResultPage.ProfilViewModel.ProfilViewModel>>("profils");
                // Shows the tapped profile, loads its full details with position and total, then
                // preloads its neighbours.
                CurrentItem = SearchResult[_fullListIndex];
                CurrentItem.LoadAllInformations(_fullListIndex, NumberOfProfils);
                LoadOthers(_fullListIndex);

                // Opening from a folder records the folder id. The favourite handler and the
                // folder-removal command compare against it.
                if (parameters.ContainsKey("DetailFolderPageViewModel"))
                {
                    TypeContactActif = Pages.ContactPopUp.TypeContact.Dossier;
                    _idFolder = parameters.GetValue<int>("DetailFolderPageViewModel");
                }
            }
            // Set before the screen tag below, so that first call of ExecuteChangedItemCommand is
            // not skipped.
            _navigated = true;
            // When more than one context key is present, the contact type set last wins: Dossier,
            // then Promotion, then Result, then Proposal.
            if (parameters.ContainsKey("StatutPDP"))
            {
                TypeContactActif = Pages.ContactPopUp.TypeContact.Promotion;
                _isPDP = true;
                DisplayActionSheetPDP = true;
            }

            // Sends the first screen tag. _isPDP is already set here, so a promoted profile uses
            // the promotion tag name.
            ExecuteChangedItemCommand();

            // Keeping the search executor enables load-more. Without it,
            // LoadMoreOnlyIfSearchResultCommand does nothing.
            if (parameters.ContainsKey("SearchServiceExecutor"))
            {
                TypeContactActif = Pages.ContactPopUp.TypeContact.Result;
                _seachServiceExecutor = parameters.GetValue<Services.SearchServiceExecutor>("SearchServiceExecutor");
            }

            // Profiles opened from a proposal only change the contact type.
            if (parameters.ContainsKey("PropositionDetailPageViewModel"))
            {
                TypeContactActif = Pages.ContactPopUp.TypeContact.Proposal;
            }
        }

        /// <summary>
        /// Clears _navigated so swipes or item changes while the page is hidden send no screen
        /// tags.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            _navigated = false;

            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Adds a profile to an existing folder under the busy dialog and updates its folder list
        /// and look. Failures are logged as warnings.
        /// </summary>
        private async Task AddToFolderBusyIndicated(Views.SearchResultPage.ProfilViewModel.ProfilViewModel profil, Dossier chosenFolder)
        {
            try
            {
                // The task is started once and shown by the busy dialog. The second await reads
                // its result and does not start the call again.
                var output = _folderManagerService.AddProfilToFolder(profil.Profil, chosenFolder);
                await _busyIndicatorService.ShowBusyDialog(output, "DefaultBusyDialogView");

                // A null result means the add failed, and then no local change and no snackbar.
                ElementRecrutement elementRecrutement = await output;
                if (elementRecrutement != null)
                {
                    profil.SubElementRecrutement.Add(elementRecrutement);

                    // The profile's look is refreshed from its folder count. The snackbar goes on
                    // CurrentItem, which is the same profile when called from OnNavigatedTo.
                    if (profil.SubElementRecrutement.Count > 0)
                        profil.ChangeVisualHasFolder();
                    else
                        profil.ChangeVisualNoFolder();

                    CurrentItem.SnackBarMessage = _configurationService.GetWording("CarouselProfilDetailPageSnackBarProfilAddedToFolder");
                    CurrentItem.DisplaySnackBar();
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Erreur de création de dossier");
            }
        }
        private DelegateCommand _loadMoreOnlyIfSearchResultCommand;
        /// <summary>
        /// Bound to the carousel's end-of-list event. It fetches the next page of search results
        /// when the page was opened from a search.
        /// </summary>
        public DelegateCommand LoadMoreOnlyIfSearchResultCommand => _loadMoreOnlyIfSearchResultCommand ?? (_loadMoreOnlyIfSearchResultCommand = new DelegateCommand(ExecuteLoadMoreOnlyIfSearchResultCommand));

        /// <summary>
        /// Runs only with a search executor, while fewer profiles are loaded than announced, and
        /// when no fetch is already running.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteLoadMoreOnlyIfSearchResultCommand()
        {
            try
            {
                // _aleadyRunning blocks overlapping fetches when the carousel fires the command
                // several times in a row.
                if (_seachServiceExecutor != null && SearchResult.Count < NumberOfProfils && !_aleadyRunning)
                {
                    _aleadyRunning = true;
                    // Moves the search start by one page of 25 before searching. For example, a
                    // start of 0 becomes 25 for the second page.
                    _seachServiceExecutor.SearchParameters.parametresTechniques.positionDebut += 25;
                    // On success the new results are read from the executor's SearchResult and
                    // appended to the carousel list.
                    if (await _seachServiceExecutor.RechercheByCriteres(new System.Threading.CancellationToken()))
                    {
                        var resultToAdd = new List<Views.SearchResultPage.ProfilViewModel.ProfilViewModel>();
                        // Each match becomes a new profile view model with the same services this
                        // page uses, and is added to both the carousel and a batch list.
                        foreach (ProfilMatch profilMatch in _seachServiceExecutor.SearchResult.resultats)
                        {
                            var profilViewModel = new Views.SearchResultPage.ProfilViewModel.ProfilViewModel(_folderManagerService, _dialogService, _authenticateUserService);
                            profilViewModel.FromProfilMatch(profilMatch);

                            SearchResult.Add(profilViewModel);

                            resultToAdd.Add(profilViewModel);

                            //Remove references
                            profilViewModel = null;
                        }
                        // The batch is passed to the folder service so the new profiles get their
                        // favourite and folder information, as the method name suggests.
                        _folderManagerService.AddInformationFavoritAndFolders(resultToAdd);

                        //Remove references
                        resultToAdd = null;
                    }
                    else
                    {
                        // A failed search restores the previous start, so the next attempt asks
                        // for the same page again.
                        _seachServiceExecutor.SearchParameters.parametresTechniques.positionDebut -= 25;
                    }
                    _aleadyRunning = false;
                }
            }
            catch (Exception ex)
            {
                // The flag is cleared after an exception so later load-more calls can run.
                _aleadyRunning = false;
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Chargement des profils suivants");
            }
        }

        /// <summary>
        /// Preloads the items on each side of index, bounded below by 0 and above by the announced
        /// total. For example, with 10 profiles, index 0 loads only item 1 and index 9 loads only
        /// item 8.
        /// </summary>
        private async Task LoadOthers(int index)
        {
            // The neighbour receives its own position and the total, which LoadAllInformations
            // takes along with the item.
            if (index > 0)
            {
                SearchResult[index - 1].LoadAllInformations(index - 1, NumberOfProfils);
            }
            // Reads _numberOfProfils for the upper bound while passing the NumberOfProfils
            // property. Both hold the same value.
            if (index < _numberOfProfils - 1)
            {
                SearchResult[index + 1].LoadAllInformations(index + 1, NumberOfProfils);
            }
        }

        /// <summary>
        /// Taken from the service locator at construction rather than injected. Field initialisers
        /// run before the constructor body, so the value is set before the favourite subscription
        /// is made.
        /// </summary>
        private IConfigurationService _configurationService = UtilitiesServicesLocator.ConfigurationService;
        private Services.FolderManagerService.IFolderManagerService _folderManagerService;


        private IPageDialogService _dialogService;
        private IBusyIndicatorService _busyIndicatorService;
        private Services.AuthenticateUserService.IAuthenticateUserService _authenticateUserService;
        private IStorageService _storageService;

        /// <summary>
        /// Passed to the contact popup and used to pick the contact tags. Only OnNavigatedTo sets
        /// it.
        /// </summary>
        public Pages.ContactPopUp.TypeContact TypeContactActif { get; private set; }

        /// <summary>
        /// Id of the folder the page was opened on, or 0 when not opened from a folder.
        /// </summary>
        private int _idFolder;

        /// <summary>
        /// Search executor passed by a search results page. It holds the search parameters and the
        /// last page of results.
        /// </summary>
        private Services.SearchServiceExecutor _seachServiceExecutor;
        /// <summary>
        /// Guard used only by the load-more command, reset after each attempt and on error.
        /// </summary>
        private bool _aleadyRunning;
        /// <summary>
        /// True only between OnNavigatedTo and OnNavigatedFrom, and checked before sending screen
        /// tags.
        /// </summary>
        private bool _navigated;



        /// <summary>
        /// Ends the "ProfilFavorite" subscription made in the constructor, so a destroyed page no
        /// longer reacts to favourite changes.
        /// </summary>
        public override void Destroy()
        {
            MessagingCenter.Unsubscribe<Views.SearchResultPage.ProfilViewModel.ProfilViewModel, string>(this, "ProfilFavorite");
            base.Destroy();
        }
    }
}
