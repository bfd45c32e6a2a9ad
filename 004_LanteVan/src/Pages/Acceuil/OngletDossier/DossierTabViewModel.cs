/*
 * Backs the folder tab of the home screen. It loads the user's favourite folder, sub-folders and
 * promoted-profile counters from the folder manager service. When the user opens a folder or the
 * promotions list, it turns the stored recruitment elements into a list of profile view models and
 * passes them as navigation parameters. RefreshLists acts only for a user-credentials connection;
 * it runs after a successful connection and after a folder is created. The shared BlockRefresh
 * flag keeps RefreshLists from running while a refresh, folder creation or navigation is in
 * progress. GoToFolder and GoToPDP fill the shared _parameters field; the calling command reads it
 * after the busy dialog ends, and null there means navigation is skipped.
 */
using LanteVan.Services.AuthenticateUserService;
using LanteVan.Services.FolderManagerService;
using LanteVan.ViewModels;
using LanteVan.Views.SearchResultPage.ProfilViewModel;
using Network.Authentication.OAuth2.Enumerations;
using Network.Facades.EX006;
using Network.Facades.EX032;
using Network.Facades.EX032.Models;
using Network.Services.ConnectionService;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Utilities.AOP.Analytics;
using Utilities.AOP.SafeCommand;
using Utilities.Services;
using Utilities.Services.BusyIndicatorService;
using Utilities.Services.ConfigurationService;
using Utilities.Services.TagCommanderService;
using Utilities.StorageService;
using Xamarin.Essentials;

namespace LanteVan.Pages.Acceuil.OngletDossier
{
    /// <summary>
    /// View model for the folder tab; the view binds to its observable properties and commands.
    /// </summary>
    public class DossierTabViewModel : ViewModelBase
    {
        private bool _isConnected;
        private bool _displaySmallRefresh;

        private DelegateCommand _connect;
        private INavigationService _navigationService;
        private IPageDialogService _pageDialogService;
        private IFolderManagerService _folderManagerService;
        private IConnectionService _connectionService;
        private IAuthenticateUserService _authenticateUserService;
        private IBusyIndicatorService _busyIndicatorService;
        private IStorageService _storageService;
        /// <summary>
        /// Taken from the utilities service locator when the field is initialised; it is used only
        /// for wording lookups by key.
        /// </summary>
        private IConfigurationService _configurationService = Utilities.Services.UtilitiesServicesLocator.ConfigurationService;

        private Dossier _favoriteFolder;
        private ObservableCollection<Dossier> _subFolders;
        private bool _hasSubFolder;
        private bool _isLoaded;
        /// <summary>
        /// Written by GoToFolder and GoToPDP and read by the navigation commands once those tasks
        /// finish; null means the load failed.
        /// </summary>
        private NavigationParameters _parameters;
        private bool _openAddToFolder;
        private DelegateCommand _closeFolderDialogCommand;
        private string _nomDossier;
        private DelegateCommand _createFolderCommand;
        private DelegateCommand _openCreateFolderCommand;
        private bool _hasPromotions;
        private string _numberPromotions;
        private bool _hasActivePDP;
        private bool _displaySnackBar;
        private string _snackBarMessage;
        private DelegateCommand _goToPromotionsCommand;
        private DelegateCommand _goToFavoriteFolderCommand;

        public bool IsConnected
        {
            get { return _isConnected; }
            set { SetProperty(ref _isConnected, value); }
        }

        public bool DisplaySmallRefresh
        {
            get { return _displaySmallRefresh; }
            set { SetProperty(ref _displaySmallRefresh, value); }
        }

        /// <summary>
        /// Created on first access and then reused, as are the other commands below.
        /// </summary>
        public DelegateCommand ConnectCommand => _connect ?? (_connect = new DelegateCommand(ExecuteConnectCommand));

        public List<Dossier> Dossiers { get; set; }
        public Dossier FavoriteFolder
        {
            get { return _favoriteFolder; }
            set { SetProperty(ref _favoriteFolder, value); }
        }

        public ObservableCollection<Dossier> SubFolders
        {
            get { return _subFolders; }
            set { SetProperty(ref _subFolders, value); }
        }

        public bool HasSubFolder
        {
            get { return _hasSubFolder; }
            set { SetProperty(ref _hasSubFolder, value); }
        }

        /// <summary>
        /// Plain auto-property with no change notification, because it is only a guard. While it is
        /// true, RefreshLists returns at once.
        /// </summary>
        public bool BlockRefresh { get; set; }

        /// <summary>
        /// Set to false in the constructor and set to true only by RefreshLists, once the service
        /// returns a non-null favourite folder.
        /// </summary>
        public bool IsLoaded
        {
            get { return _isLoaded; }
            set { SetProperty(ref _isLoaded, value); }
        }

        /// <summary>
        /// Shows or hides the create-folder dialog; opening, closing and creating all toggle it.
        /// </summary>
        public bool OpenAddToFolder
        {
            get { return _openAddToFolder; }
            set { SetProperty(ref _openAddToFolder, value); }
        }

        public DelegateCommand CloseFolderDialogCommand => _closeFolderDialogCommand ?? (_closeFolderDialogCommand = new DelegateCommand(ExecuteCloseFolderDialogCommand));

        [SafeCommand]

        private void ExecuteCloseFolderDialogCommand()
        {
            OpenAddToFolder = false;
        }

        public string NomDossier
        {
            get { return _nomDossier; }
            set { SetProperty(ref _nomDossier, value); }
        }

        public DelegateCommand CreateFolderCommand => _createFolderCommand ?? (_createFolderCommand = new DelegateCommand(ExecuteCreateFolderCommand));

        [SafeCommandAsync]
        private async void ExecuteCreateFolderCommand()
        {
            try
            {
                // A null or empty name creates nothing and shows the configured alert text
                // instead.
                if (!string.IsNullOrEmpty(NomDossier))
                {
                    // Blocks refreshes during creation, closes the dialog, and waits 300 ms before
                    // the busy dialog wraps the creation task.
                    BlockRefresh = true;
                    OpenAddToFolder = false;
                    await Task.Delay(300);
                    await _busyIndicatorService.ShowBusyDialog(CreateFolder(), "DefaultBusyDialogView");
                    // The flag must be cleared before RefreshLists, which returns immediately
                    // while BlockRefresh is true. The list would otherwise not reload after
                    // creation.
                    BlockRefresh = false;

                    await RefreshLists();
                }
                else
                {
                    await _pageDialogService.DisplayAlertAsync("", _configurationService.GetWording("CarouselProfilDetailPagePopUpCreateFolderAlertTitle"), "Ok");
                }
            }
            catch (Exception ex)
            {
                // Cleared on failure too, so a failed creation does not leave later refreshes
                // blocked.
                BlockRefresh = false;
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Problème de création des dossiers");
            }
        }

        /// <summary>
        /// Clears the typed name only when the service returns a folder, so a failed creation keeps
        /// the name in the entry.
        /// </summary>
        private async Task CreateFolder()
        {
            Dossier folder = await _folderManagerService.CreateDossier(NomDossier);
            if (folder != null)
            {
                NomDossier = string.Empty;
            }
        }

        public DelegateCommand OpenCreateFolderCommand => _openCreateFolderCommand ?? (_openCreateFolderCommand = new DelegateCommand(ExecuteOpenCreateFolderCommand));

        [SafeCommand]

        private void ExecuteOpenCreateFolderCommand()
        {
            // The analytics tag is sent before the dialog opens.
            UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Accueil_selectioncv::Creer_dossier", "eventType=click", "typeClick=A","PageOfClick=Accueil_selectioncv");
            OpenAddToFolder = true;
        }

        public bool HasPromotions
        {
            get { return _hasPromotions; }
            set { SetProperty(ref _hasPromotions, value); }
        }

        /// <summary>
        /// SubFolders is created once here; RefreshLists clears and refills this same instance, so
        /// bindings keep pointing at one collection. The initial IsConnected comes from the token
        /// store's connection type.
        /// </summary>
        public DossierTabViewModel(INavigationService navigationService, IAuthenticateUserService authenticateUserService, IFolderManagerService folderManagerService, IPageDialogService pageDialogService)
        {
            IsLoaded = false;
            SubFolders = new ObservableCollection<Dossier>();
            _navigationService = navigationService;
            _pageDialogService = pageDialogService;
            _folderManagerService = folderManagerService;
            _connectionService = Network.Services.NetworkServiceLocator.ConnectionService;
            _authenticateUserService = authenticateUserService;
            // Connection events from the authentication service keep IsConnected current and
            // trigger a reload after a login.
            _authenticateUserService.OnConnectionSucceeded += _connectionService_OnConnectionSucceeded;
            _authenticateUserService.OnDisconnected += _connectionService_OnDisconnected;
            _busyIndicatorService = UtilitiesServicesLocator.BusyIndicatorService;
            _storageService = UtilitiesServicesLocator.StorageService;

            IsConnected = _connectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials;
        }

        private void _connectionService_OnDisconnected()
        {
            IsConnected = false;
        }

        private void _connectionService_OnConnectionSucceeded()
        {
            IsConnected = true;
            // Started without awaiting; RefreshLists catches and logs its own exceptions.
            RefreshLists();
        }

        [SafeCommandAsync]
        private async void ExecuteConnectCommand()
        {
            try
            {
                // Any exception from the login flow is logged and not shown; IsConnected changes
                // only through the event handlers above.
                await _authenticateUserService.ConnectAndCheckCertified();
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de connexion");
            }
        }

        /// <summary>
        /// Rafraichit les listes des dossiers favori et dossiers 
        /// </summary>
        /// <returns></returns>
        [TagCommander(Parameters = new string[] { "Name=Accueil_selectioncv", "eventType=screen" })]
        public async Task RefreshLists()
        {
            // Returns before the try block, so the finally below does not clear a flag that
            // another operation holds.
            if (BlockRefresh) return;
            try
            {
                if (!BlockRefresh && _connectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials)
                {
                    // Marks the refresh as running and shows the small refresh indicator; both are
                    // reset in finally, even when the service throws.
                    BlockRefresh = true;
                    DisplaySmallRefresh = true;
                    // View state is updated only when RefreshAll reports success; otherwise the
                    // previous folder data stays on screen.
                    bool isLoaded = await _folderManagerService.RefreshAll();
                    if (isLoaded)
                    {
                        FavoriteFolder = _folderManagerService.FavoritFolder;
                        if (FavoriteFolder != null)
                        {
                            IsLoaded = true;
                        }
                        // Cleared before refilling, so the list always mirrors the service's
                        // latest sub-folders. A null or empty service list leaves it empty with
                        // HasSubFolder false.
                        SubFolders.Clear();
                        if (_folderManagerService.SubFolders?.Count > 0)
                        {
                            HasSubFolder = true;
                            foreach (var folder in _folderManagerService.SubFolders)
                            {
                                SubFolders.Add(folder);
                            }
                        }
                        else
                        {
                            HasSubFolder = false;
                        }

                        // Example: compteurGlobal 5 with elements in states DECOUVRIR, DECOUVRIR,
                        // CONSERVEE and two others gives NumberPromotions "3", HasActivePDP true
                        // and HasPromotions true. A zero count or null PDPProfils sets only
                        // HasPromotions to false and leaves the other two values unchanged.
                        if (_folderManagerService.PDPProfils?.compteurGlobal > 0)
                        {
                            NumberPromotions = _folderManagerService.PDPProfils.elementsRecrutement.Where(x => x.etatElementRecrutement == StatutPDP.DECOUVRIR.ToString() || x.etatElementRecrutement == StatutPDP.CONSERVEE.ToString()).Count().ToString();
                            HasActivePDP = _folderManagerService.PDPProfils.elementsRecrutement.Where(x => x.etatElementRecrutement == StatutPDP.DECOUVRIR.ToString() || x.etatElementRecrutement == StatutPDP.CONSERVEE.ToString()).Count() > 0;
                            HasPromotions = true;
                        }
                        else
                        {
                            HasPromotions = false;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Récupération des dossier favoris/subfolder et PDPs");
            }
            finally
            {
                // Runs on success, on failure and when the connection type check fails, so the
                // indicator never stays visible.
                DisplaySmallRefresh = false;
                BlockRefresh = false;
            }
        }
        public string NumberPromotions
        {
            get { return _numberPromotions; }
            set { SetProperty(ref _numberPromotions, value); }
        }

        public bool HasActivePDP
        {
            get { return _hasActivePDP; }
            set { SetProperty(ref _hasActivePDP, value); }
        }

        /// <summary>
        /// Builds navigation parameters for the promoted profiles. With no elements, _parameters
        /// stays empty but non-null, so the caller still navigates, just without the "ProfilMatch"
        /// entry.
        /// </summary>
        public async Task GoToPDP()
        {
            try
            {
                _parameters = new NavigationParameters();
                ContenuDossier pdps = _folderManagerService.PDPProfils;
                if (pdps.elementsRecrutement.Count > 0)
                {
                    List<IdRciIdCarteVisite> listProfils = new List<IdRciIdCarteVisite>();
                    // Each element's card id is parsed as an int; a non-numeric value throws, and
                    // the catch then sets _parameters to null.
                    pdps.elementsRecrutement.ForEach(x => listProfils.Add(new IdRciIdCarteVisite
                    {
                        idCarteVisite = int.Parse(x.idCarteDeVisite),
                        idRci = x.idRCI
                    }));
                    List<Profil>?  profils = await EX032_RestitutionPFCEM.PostSearchProfilFromListIdRCI(listProfils);
                    foreach (Profil? profil in profils)
                    {
                        // A profile whose visit card was not found gets one synthetic card holding
                        // the id that was requested for its idRci. Later matching reads
                        // cartesVisite[0]. First throws if no requested pair has that idRci.
                        if (profil.isCarteVisiteIntrouvable)
                        {
                            profil.cartesVisite = new List<Cartesvisite>
                            {
                                new Cartesvisite
                                {
                                  idCarteVisite = listProfils.First(x => x.idRci == profil.idRci).idCarteVisite.Value,
                                }
                            };
                        }
                    }
                    // Wraps each profile in a view model enriched with favourite and folder
                    // information, keeping the order of profils.
                    List<ProfilViewModel>? profilMatch = await AddViewCellsAndLoadFolderInformations(profils);
                    foreach (ProfilViewModel? profilVM in profilMatch)
                    {
                        // A profile with a found card is matched to its element on both idRci and
                        // card id; one without a card is matched on idRci alone.
                        if (!profilVM.Profil.isCarteVisiteIntrouvable)
                        {
                            ElementRecrutement? element = pdps.elementsRecrutement.FirstOrDefault(x => profilVM.Profil.idRci == x.idRCI && profilVM.Profil.cartesVisite[0].idCarteVisite.ToString() == x.idCarteDeVisite);
                            // If the element's state string names no StatutPDP member, TryParse
                            // fails and status keeps the enum's default value.
                            Enum.TryParse<StatutPDP>(element.etatElementRecrutement, out StatutPDP status);
                            profilVM.StatusPromotedProfil = status;
                            profilVM.DatePushed = element.dateCreationPdp;
                            profilVM.LibelleEtatElementRecrutement = element.libelleEtatElementRecrutement;
                            profilVM.IDPDP = element.idPromotionProfil.ToString();
                        }
                        else
                        {
                            ElementRecrutement? element = pdps.elementsRecrutement.FirstOrDefault(x => profilVM.Profil.idRci == x.idRCI);

                            Enum.TryParse<StatutPDP>(element.etatElementRecrutement, out StatutPDP status);
                            profilVM.StatusPromotedProfil = status;
                            profilVM.DatePushed = element.dateCreationPdp;
                            profilVM.LibelleEtatElementRecrutement = element.libelleEtatElementRecrutement;
                            profilVM.IDPDP = element.idPromotionProfil.ToString();

                        }
                        // Bucketing by whole days: 12 days gives "12" plus the days wording. 45
                        // days gives 45/30 = 1, so "1" plus the months wording. 200 days gives 6
                        // months, still numeric. 210 days gives 7, which exceeds 6 and uses the
                        // six-months wording.
                        if (profilVM.Profil.portefeuilleCompetences?.dateModificationProfil != null)
                        {
                            int days = (DateTime.Now - profilVM.Profil.portefeuilleCompetences.dateModificationProfil).Days;
                            if (days < 30)
                            {
                                profilVM.DateSinceUpdate = days + " " + _configurationService.GetWording("DetailFolderMainFolderListAboveDays");
                            }
                            else
                            {
                                int months = days / 30;
                                if (months > 6)
                                {
                                    profilVM.DateSinceUpdate = _configurationService.GetWording("DetailFolderMainFolderListAboveSixMonths");
                                }
                                else
                                {
                                    profilVM.DateSinceUpdate = months + " " + _configurationService.GetWording("DetailFolderMainFolderListAboveMonths");
                                }
                            }
                        }
                        else
                        {
                            // Used when the profile has no skills portfolio or no modification
                            // date.
                            profilVM.DateSinceUpdate = "...";
                        }
                    }
                    // The view models are passed under the "ProfilMatch" key that the promotions
                    // page reads.
                    _parameters.Add("ProfilMatch", profilMatch);
                }
                // Awaited after the list is built; an exception from it also lands in the catch,
                // which sets _parameters to null.
                await _folderManagerService.ElementRecrutements();
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Erreur lors de l'ouverture des PDPs");
                // Null tells ExecuteGoToPromotionsCommand to skip navigation; the error is only
                // logged as a warning.
                _parameters = null;
            }
        }

        public bool DisplaySnackBar
        {
            get { return _displaySnackBar; }
            set { SetProperty(ref _displaySnackBar, value); }
        }

        public string SnackBarMessage
        {
            get { return _snackBarMessage; }
            set { SetProperty(ref _snackBarMessage, value); }
        }

        /// <summary>
        /// Shows the message, then hides it and clears the text 2.5 seconds later. Each call hides
        /// the bar 2.5 seconds after its own start, whatever later calls have shown since.
        /// </summary>
        public async void DisplaySnackBarMessage(string message)
        {
            try
            {
                SnackBarMessage = message;
                DisplaySnackBar = true;
                await Task.Delay(2500);
                DisplaySnackBar = false;
                SnackBarMessage = string.Empty;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur d'affichage de la SnackBar");
            }
        }

        public DelegateCommand GoToPromotionsCommand => _goToPromotionsCommand ?? (_goToPromotionsCommand = new DelegateCommand(ExecuteGoToPromotionsCommand));

        [SafeCommandAsync]

        private async void ExecuteGoToPromotionsCommand()
        {
            try
            {
                // Refreshes stay blocked while profiles load and the page navigates. Both the
                // success and the exception paths clear the flag.
                BlockRefresh = true;
                // The busy dialog wraps the running GoToPDP task; its completion decides whether
                // _parameters is usable.
                await _busyIndicatorService.ShowBusyDialog(GoToPDP(), "DefaultBusyDialogView");
                if (_parameters != null)
                    await _navigationService.NavigateAsync("PromotionProfilListPage", _parameters);
                BlockRefresh = false;
            }
            catch (Exception)
            {
                BlockRefresh = false;
            }
        }

        public DelegateCommand GoToFavoriteFolderCommand => _goToFavoriteFolderCommand ?? (_goToFavoriteFolderCommand = new DelegateCommand(ExecuteGoToFavoriteFolderCommand));

        [SafeCommand]

        private void ExecuteGoToFavoriteFolderCommand()
        {
            // Reuses the folder-card path, so the favourite folder opens the same detail page as
            // any sub-folder.
            NavigateToFolder(FavoriteFolder);
        }

        /// <summary>
        ///  Navigate to page from detail folder card
        /// </summary>
        /// <param name="item"></param>
        public async void NavigateToFolder(object item)
        {
            try
            {
                BlockRefresh = true;
                Dossier selectedFolder = item as Dossier;
                if (selectedFolder != null)
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Accueil_selectioncv::Dossier", "eventType=click", "typeClick=Navigation", "PageOfClick=Accueil_selectioncv");
                    // GoToFolder runs inside the busy dialog; a null _parameters afterwards means
                    // it failed, and no navigation happens.
                    await _busyIndicatorService.ShowBusyDialog(GoToFolder(selectedFolder), "DefaultBusyDialogView");
                    if (_parameters != null)
                    {
                        await _navigationService.NavigateAsync("DetailFolderPage", _parameters);
                    }
                    BlockRefresh = false;
                }
            }
            catch (Exception)
            {
                BlockRefresh = false;
            }
        }

        /// <summary>
        /// Loads a folder's recruitment elements by id, resolves them to profile view models marked
        /// as already contacted or not, and stores everything in _parameters. The "Dossier" entry
        /// is added even when the folder is empty.
        /// </summary>
        public async Task GoToFolder(Dossier dossier)
        {
            try
            {
                _parameters = new NavigationParameters();
                ContenuDossier folder = await EX006_DossierRecrutement.GetProfilsDeDossier(dossier.idDossier.ToString(), default);
                if (folder.elementsRecrutement.Count > 0)
                {
                    // Builds the same id pairs as GoToPDP; a non-numeric card id throws and ends
                    // in the catch, which nulls _parameters.
                    List<IdRciIdCarteVisite> listProfils = new List<IdRciIdCarteVisite>();
                    folder.elementsRecrutement.ForEach(x => listProfils.Add(new IdRciIdCarteVisite
                    {
                        idCarteVisite = int.Parse(x.idCarteDeVisite),
                        idRci = x.idRCI
                    }));
                    List<Profil>?  profils = await EX032_RestitutionPFCEM.PostSearchProfilFromListIdRCI(listProfils);
                    foreach (Profil? profil in profils)
                    {
                        // Same synthetic-card step as in GoToPDP, so every profile has a card id
                        // for the matching below.
                        if (profil.isCarteVisiteIntrouvable)
                        {
                            profil.cartesVisite = new List<Cartesvisite>
                            {
                                new Cartesvisite
                                {
                                  idCarteVisite = listProfils.First(x => x.idRci == profil.idRci).idCarteVisite.Value,
                                }
                            };
                        }
                    }
                    List<ProfilViewModel>? profilMatch = await AddViewCellsAndLoadFolderInformations(profils);
                    foreach (ProfilViewModel? profilVM in profilMatch)
                    {
                        if (!profilVM.Profil.isCarteVisiteIntrouvable)
                        {
                            // AlreadyContacted is true only when the matched element's state
                            // equals "DEJA_CONTACTE"; otherwise it is false.
                            profilVM.AlreadyContacted = folder.elementsRecrutement.FirstOrDefault(x => profilVM.Profil.idRci == x.idRCI && profilVM.Profil.cartesVisite[0].idCarteVisite.ToString() == x.idCarteDeVisite).etatElementRecrutement == "DEJA_CONTACTE";
                        }
                        else
                        {
                            profilVM.AlreadyContacted = folder.elementsRecrutement.FirstOrDefault(x => profilVM.Profil.idRci == x.idRCI).etatElementRecrutement == "DEJA_CONTACTE";
                        }

                        // Same day and month buckets as in GoToPDP: under 30 days shows days, up
                        // to 6 whole months shows months, and beyond that shows the six-months
                        // wording.
                        if (profilVM.Profil.portefeuilleCompetences?.dateModificationProfil != null)
                        {
                            int days = (System.DateTime.Now - profilVM.Profil.portefeuilleCompetences.dateModificationProfil).Days;
                            if (days < 30)
                            {
                                profilVM.DateSinceUpdate = days + " " + _configurationService.GetWording("DetailFolderMainFolderListAboveDays");
                            }
                            else
                            {
                                int months = days / 30;
                                if (months > 6)
                                {
                                    profilVM.DateSinceUpdate = _configurationService.GetWording("DetailFolderMainFolderListAboveSixMonths");
                                }
                                else
                                {
                                    profilVM.DateSinceUpdate = months + " " + _configurationService.GetWording("DetailFolderMainFolderListAboveMonths");
                                }
                            }
                        }
                        else
                        {
                            profilVM.DateSinceUpdate = "...";
                        }
                    }
                    _parameters.Add("ProfilMatch", profilMatch);
                }
                // Added after any "ProfilMatch" entry; the detail page receives the folder whether
                // or not it holds profiles.
                _parameters.Add("Dossier", dossier);
                await _folderManagerService.ElementRecrutements();
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Erreur lors de l'ouverture d'un dossier");
                // Null makes NavigateToFolder stay on the tab; the error is logged only as a
                // warning.
                _parameters = null;
            }
        }

        /// <summary>
        /// Creates one ProfilViewModel per profile, in input order, and fills each from its
        /// profile. The service then adds favourite and folder information to the whole list in one
        /// call. The catch rethrows unchanged, so GoToFolder and GoToPDP handle any failure.
        /// </summary>
        public async Task<List<ProfilViewModel>> AddViewCellsAndLoadFolderInformations(List<Profil> profils)
        {
            try
            {
                List<ProfilViewModel> profilViewModels = new List<ProfilViewModel>();
                foreach (var item in profils)
                {
                    ProfilViewModel viewCell = new ProfilViewModel(_folderManagerService, _pageDialogService, _authenticateUserService);
                    viewCell.FromProfil(item);
                    profilViewModels.Add(viewCell);
                }
                await _folderManagerService.AddInformationFavoritAndFolders(profilViewModels);
                return profilViewModels;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
