/*
 * Holds the bindable display state for one candidate profile, shown both in a result list and in a
 * detail carousel. FromProfil copies a Profil into titles, flags and icon names, and
 * LoadAllInformations later sorts the profile's competences into typed lists a single time. The
 * favorite command branches on the OAuth connection type: a user-credentials session adds or
 * removes the favorite through the folder manager, and any other session is asked to sign in
 * before the command reruns. Every bindable property goes through SetProperty, so bound views
 * refresh on each change. FromProfil has to run before LoadAllInformations, because the latter
 * reads the Profil field and does almost nothing when it is null.
 */
using LanteVan.Pages.Acceuil.OngletDossier;
using LanteVan.Services.AuthenticateUserService;
using LanteVan.Services.FolderManagerService;
using Network.Facades.EX006;
using Network.Facades.EX018;
using Network.Facades.EX032.Models;
using Network.Facades.EX032.Models.Response;
using Network.Services;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Utilities.AOP.SafeCommand;
using Utilities.Services;
using Utilities.Services.ConfigurationService;
using Xamarin.Forms;

namespace LanteVan.Views.SearchResultPage.ProfilViewModel
{
    public class ProfilViewModel : BindableBase
    {
        #region Properties

        /// <summary>
        /// Plain auto property with no change notification; it only steers whether the favorite
        /// command adds or removes, and views follow the star icon properties set alongside it.
        /// </summary>
        public bool IsInFavorite { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        private string _selectedStateImage;
        public string SelectedStateImage
        {
            get { return _selectedStateImage; }
            set { SetProperty(ref _selectedStateImage, value); }
        }

        private string _snackBarMessage;
        public string SnackBarMessage
        {
            get { return _snackBarMessage; }
            set { SetProperty(ref _snackBarMessage, value); }
        }

        /// <summary>
        /// Kept true for the three seconds the snack bar message is shown by DisplaySnackBar.
        /// </summary>
        private bool _displaySnakBar;
        public bool DisplaySnakBar
        {
            get { return _displaySnakBar; }
            set { SetProperty(ref _displaySnakBar, value); }
        }

        private bool _alreadyContacted;
        public bool AlreadyContacted
        {
            get { return _alreadyContacted; }
            set { SetProperty(ref _alreadyContacted, value); }
        }

        private string _dateSinceUpdate;
        public string DateSinceUpdate
        {
            get { return _dateSinceUpdate; }
            set { SetProperty(ref _dateSinceUpdate, value); }
        }

        /// <summary>
        /// Does nothing when SnackBarMessage is null or empty; otherwise raises the flag, waits
        /// 3000 ms, then lowers it and clears the message, so a repeat call without a new message
        /// stays silent.
        /// </summary>
        public async Task DisplaySnackBar()
        {
            if (!string.IsNullOrEmpty(SnackBarMessage))
            {
                DisplaySnakBar = true;
                await Task.Delay(3000);
                DisplaySnakBar = false;
                SnackBarMessage = string.Empty;
            }
        }

        private List<Competence> _skills;
        public List<Competence> Skills
        {
            get { return _skills; }
            set { SetProperty(ref _skills, value); }
        }

        private bool _hasSkills;
        public bool HasSkills
        {
            get { return _hasSkills; }
            set { SetProperty(ref _hasSkills, value); }
        }

        /// <summary>
        /// Public field rather than property, so assigning it raises no change notification;
        /// FromProfil sets it and LoadAllInformations reads it.
        /// </summary>
        public Profil Profil;

        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        private string _disponibilityLabel;
        public string DisponibilityLabel
        {
            get { return _disponibilityLabel; }
            set { SetProperty(ref _disponibilityLabel, value); }
        }

        private string _disponibilityLabelShort;
        public string DisponibilityLabelShort
        {
            get { return _disponibilityLabelShort; }
            set { SetProperty(ref _disponibilityLabelShort, value); }
        }

        private string _folderIcon;
        public string FolderIcon
        {
            get { return _folderIcon; }
            set { SetProperty(ref _folderIcon, value); }
        }

        /// <summary>
        /// Sets both star image names and the flag together so the detail view (white icons) and
        /// the list (yellow/black icons) agree with the command's next branch.
        /// </summary>
        public void ChangeVisualInFavorite()
        {
            FavoritIcon = "starfullwhite";
            FavoriteIconForList = "staryellow";
            IsInFavorite = true;
        }

        public void ChangeVisualNotFavorite()
        {
            FavoritIcon = "starwhite";
            FavoriteIconForList = "starblack";
            IsInFavorite = false;
        }

        private string _favoriteIconForList;
        public string FavoriteIconForList
        {
            get { return _favoriteIconForList; }
            set { SetProperty(ref _favoriteIconForList, value); }
        }

        private string _favoritIcon;
        public string FavoritIcon
        {
            get { return _favoritIcon; }
            set { SetProperty(ref _favoritIcon, value); }
        }

        private bool _folderVisibility;
        public bool FolderVisibility
        {
            get { return _folderVisibility; }
            set { SetProperty(ref _folderVisibility, value); }
        }

        private bool _addingToFolder;
        public bool AddingToFolder
        {
            get { return _addingToFolder; }
            set { SetProperty(ref _addingToFolder, value); }
        }

        private DelegateCommand _showHideFolders;
        /// <summary>
        /// The command is created on first access and reused afterwards.
        /// </summary>
        public DelegateCommand ShowHideFoldersCommand => _showHideFolders ?? (_showHideFolders = new DelegateCommand(ExecuteShowHideFoldersCommand));

        [SafeCommand]
        private void ExecuteShowHideFoldersCommand()
        {
            FolderVisibility = !FolderVisibility;
        }

        private DelegateCommand<string> _AddToSelectionCommand;
        public DelegateCommand<string> AddToSelectionCommand => _AddToSelectionCommand
            ?? (_AddToSelectionCommand = new DelegateCommand<string>(ExecuteAddToSelectionCommand));

        /// <summary>
        /// async void, so exceptions cannot reach the caller; the catch below logs them instead.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteAddToSelectionCommand(string originOfCall)
        {
            try
            {
                // Only a UserCredentials token counts as a signed-in user; every other connection
                // type goes to the sign-in prompt branch.
                if (NetworkServiceLocator.ConnectionService.OAuth2TokenStore.OAuthConnectionType == Network.Authentication.OAuth2.Enumerations.OAuthConnectionType.UserCredentials)
                {
                    if (IsInFavorite)
                    {
                        // originOfCall "Carousel" picks detail-page tag names; any other value,
                        // null included, is tagged as the search-result page.
                        if (originOfCall == "Carousel")
                        {
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { "Name=Detail_CV::Retrait_CV_des_favoris", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });
                        }
                        else
                        {
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { "Name=Resultat_recherche::Retrait_CV_des_favoris", "eventType=click", "typeClick=A", "PageOfClick=Resultat_recherche" });
                        }
                        // RemoveFromFavorite reports success as a bool; on false the snack bar,
                        // icons, flag and message stay unchanged.
                        bool result = await _folderManager.RemoveFromFavorite(this);
                        if (result)
                        {
                            SnackBarMessage = _configurationService.GetWording("CarouselProfilDetailPageSnackBarProfilRemovedFromSelection");
                            // Not awaited, so the icon switch and the MessagingCenter send run at
                            // once while the snack bar stays up for its three seconds.
                            DisplaySnackBar();
                            ChangeVisualNotFavorite();
                            // Subscribers to "ProfilFavorite" receive the same wording text that
                            // was put in the snack bar.
                            MessagingCenter.Send<ProfilViewModel, string>(this, "ProfilFavorite", _configurationService.GetWording("CarouselProfilDetailPageSnackBarProfilRemovedFromSelection"));
                        }
                    }
                    else
                    {
                        if (originOfCall == "Carousel")
                        {
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { "Name=Detail_CV::Ajout_CV_aux_favoris", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });
                        }
                        else
                        {
                            UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { "Name=Resultat_recherche::Ajout_CV_aux_favoris", "eventType=click", "typeClick=A", "PageOfClick=Resultat_recherche" });
                        }

                        // Any non-null result from AddToFavorite counts as success; null leaves
                        // the profile shown as not favorite.
                        var result = await _folderManager.AddToFavorite(this);
                        if (result != null)
                        {
                            SnackBarMessage = _configurationService.GetWording("CarouselProfilDetailPageSnackBarProfilAddedToSelection");
                            DisplaySnackBar();
                            ChangeVisualInFavorite();
                            MessagingCenter.Send<ProfilViewModel, string>(this, "ProfilFavorite", _configurationService.GetWording("CarouselProfilDetailPageSnackBarProfilAddedToSelection"));
                        }
                    }
                }
                else
                {
                    if (originOfCall == "Carousel")
                    {
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { "Name=Detail_CV::Incitation_connexion::Favoris_ajout::Connexion", "eventType=click", "typeClick=A", "PageOfClick=Detail_CV" });
                    }
                    else
                    {
                        UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { "Name=Resultat_recherche::Incitation_connexion::Favoris_ajout::Connexion", "eventType=click", "typeClick=A", "PageOfClick=Resultat_recherche" });
                    }

                    // DisplayAlertAsync returns true when the accept (login) button is pressed and
                    // false for the cancel button.
                    var confirmation = await _pageDialogService.DisplayAlertAsync(_configurationService.GetWording("FavoritAddPopUpNotConnectedTitle"),
                                                                                  _configurationService.GetWording("FavoritAddPopUpNotConnectedMessage"),
                                                                                  _configurationService.GetWording("ContactPopUpNotConnectedLoginButton"),
                                                                                  _configurationService.GetWording("PopUpSavingAbonnementCancel"));
                    if (confirmation)
                    {

                        // The command only reruns when this sign-in call reports true.
                        bool connexionResult = await AuthenticateUserService.ConnectAndCheckCertified();

                        if (connexionResult)
                        {
                            // Re-enters the whole command with the same origin, so the connection
                            // type is checked again; if it is still not UserCredentials the prompt
                            // appears again. The call is not awaited and its own catch handles its
                            // errors.
                            ExecuteAddToSelectionCommand(originOfCall);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from tagging, the folder manager, the dialog or sign-in all end here,
                // leaving the visual state as it was before the failing step.
                logger.Error(ex, "Problème d'ajout aux favoris");
            }
        }

        private string _catchPhrase;
        public string CatchPhrase
        {
            get { return _catchPhrase; }
            set { SetProperty(ref _catchPhrase, value); }
        }

        private bool _catchPhraseExists;
        public bool CatchPhraseExists
        {
            get { return _catchPhraseExists; }
            set { SetProperty(ref _catchPhraseExists, value); }
        }

        private string _lastDateUpdated;
        public string LastDateUpdated
        {
            get { return _lastDateUpdated; }
            set { SetProperty(ref _lastDateUpdated, value); }
        }

        private bool _hasMail;
        public bool HasMail
        {
            get { return _hasMail; }
            set { SetProperty(ref _hasMail, value); }
        }

        private bool _hasTelephone;
        public bool HasTelephone
        {
            get { return _hasTelephone; }
            set { SetProperty(ref _hasTelephone, value); }
        }

        public void FromProfilMatch(ProfilMatch profilMatch)
        {
            FromProfil(profilMatch.profil);
        }

        public void FromProfil(Profil profil)
        {
            Profil = profil;
            // The null-conditional chain turns a missing identity or contact into an empty check,
            // so HasMail is false rather than throwing.
            HasMail = !string.IsNullOrEmpty(profil.identiteIndividu?.contact?.adresseMail);
            // True when either of the two phone numbers is non-empty.
            HasTelephone = (!string.IsNullOrEmpty(profil.identiteIndividu?.contact?.telephone1)) || (!string.IsNullOrEmpty(profil.identiteIndividu?.contact?.telephone2));


            // Cleared first and recomputed below from the first business card's atouts.
            HasSkills = false;
            // Only the first entry of cartesVisite is used; with no cards the title, catch phrase,
            // skills and availability labels all become null.
            Title = profil.cartesVisite?.FirstOrDefault()?.titre;
            CatchPhrase = profil.cartesVisite?.FirstOrDefault()?.accroche;
            // CatchPhraseExists is only ever set to true here, so it is not lowered when a later
            // profile has no catch phrase.
            if (!string.IsNullOrEmpty(CatchPhrase))
            {
                CatchPhraseExists = true;
            }

            // The date is formatted with the current culture's short date pattern "d"; when
            // portefeuilleCompetences is null the whole chain yields null and the text is just the
            // wording prefix.
            LastDateUpdated = $"{_configurationService.GetWording("ProfilLastUpdatedLabel")}" + profil.portefeuilleCompetences?.dateModificationProfil.ToString("d");
            // Comparing the lifted null Count with > 0 yields false, so a missing card or atouts
            // list gives HasSkills false.
            HasSkills = profil.cartesVisite?.FirstOrDefault()?.atouts?.Count > 0;
            Skills = profil.cartesVisite?.FirstOrDefault()?.atouts;
            DisponibilityLabel = profil.cartesVisite?.FirstOrDefault()?.disponibilite?.libelleLong;
            DisponibilityLabelShort = profil.cartesVisite?.FirstOrDefault()?.disponibilite?.libelle;

            // initialize boutons etat
            FolderIcon = "folderwhite";
            // Both star names are reset to the not-favorite pair here while IsInFavorite itself is
            // left untouched.
            FavoritIcon = "starwhite";
            FavoriteIconForList = "starblack";
        }
        /// <summary>
        /// Folder icon pair: the complete folder image when the profile is filed, the plain folder
        /// image otherwise.
        /// </summary>
        internal void ChangeVisualHasFolder()
        {
            FolderIcon = "foldercompletewhite";
        }

        internal void ChangeVisualNoFolder()
        {
            FolderIcon = "folderwhite";
        }

        /// <summary>
        /// Position text of the form "n/max" built by LoadAllInformations.
        /// </summary>
        private string _profilIndex;
        public string ProfilIndex
        {
            get { return _profilIndex; }
            set { SetProperty(ref _profilIndex, value); }
        }

        private List<Timeline> _formations;
        public List<Timeline> Formations
        {
            get { return _formations; }
            set { SetProperty(ref _formations, value); }
        }

        private List<Timeline> _experiences;
        public List<Timeline> Experiences
        {
            get { return _experiences; }
            set { SetProperty(ref _experiences, value); }
        }

        /// <summary>
        /// Toggled by ShowAllSkillsCommand to switch between a short and a full skills view.
        /// </summary>
        private bool _showAllSkills;
        public bool ShowAllSkills
        {
            get { return _showAllSkills; }
            set { SetProperty(ref _showAllSkills, value); }
        }


        #region Competences, Langues & Permis
        /// <summary>
        /// The four lists below are built together by LoadAllInformations from the profile's
        /// competences.
        /// </summary>
        private List<Competence> _competences;
        public List<Competence> Competences
        {
            get { return _competences; }
            set { SetProperty(ref _competences, value); }
        }

        private bool _hasCompetences;
        public bool HasCompetences
        {
            get { return _hasCompetences; }
            set { SetProperty(ref _hasCompetences, value); }
        }

        private List<Competence> _langues;
        public List<Competence> Langues
        {
            get { return _langues; }
            set { SetProperty(ref _langues, value); }
        }

        private bool _hasLangues;
        public bool HasLangues
        {
            get { return _hasLangues; }
            set { SetProperty(ref _hasLangues, value); }
        }

        private List<Competence> _permis;
        public List<Competence> Permis
        {
            get { return _permis; }
            set { SetProperty(ref _permis, value); }
        }

        private bool _hasPermis;
        public bool HasPermis
        {
            get { return _hasPermis; }
            set { SetProperty(ref _hasPermis, value); }
        }

        private List<Competence> _qualitePro;
        public List<Competence> QualitePro
        {
            get { return _qualitePro; }
            set { SetProperty(ref _qualitePro, value); }
        }
        private bool _hasQualitePro;
        public bool HasQualitePro
        {
            get { return _hasQualitePro; }
            set { SetProperty(ref _hasQualitePro, value); }
        }

        #endregion
        private DelegateCommand _showAllSkillsCommand;
        public DelegateCommand ShowAllSkillsCommand => _showAllSkillsCommand ?? (_showAllSkillsCommand = new DelegateCommand(ExecuteShowAllSkillsCommand));

        [SafeCommand]
        void ExecuteShowAllSkillsCommand()
        {
            ShowAllSkills = !ShowAllSkills;
        }

        public IAuthenticateUserService AuthenticateUserService { get; set; }
        /// <summary>
        /// Set only after a load finishes without error, so a failed load can be retried while a
        /// successful one turns later calls into no-ops.
        /// </summary>
        public bool HasLoaded = false;
        /// <summary>
        /// Contains no await, so it runs to completion on the caller's thread before returning;
        /// after the first success, new index and max values no longer update ProfilIndex.
        /// </summary>
        public async void LoadAllInformations(int index, int max)
        {
            if (HasLoaded)
            {
                return;
            }

            try
            {
                // index is zero-based: index 0 with max 12 gives "1/12".
                ProfilIndex = $"{index + 1}/{max}";
                var tFormation = new List<Timeline>();
                // Only timeline entries typed "FORMATION" are kept; with a null Profil or an empty
                // timeline, Formations keeps its earlier value (null on a fresh instance).
                // Experiences is not assigned here.
                if (Profil != null && Profil.portefeuilleCompetences?.timeline?.Count > 0)
                {
                    foreach (var time in Profil.portefeuilleCompetences.timeline)
                    {
                        if (time.type == "FORMATION")
                        {
                            tFormation.Add(time);
                        }
                    }
                    Formations = tFormation;
                }
                if (Profil != null && Profil.portefeuilleCompetences?.competences?.Count > 0)
                {
                    // Counts every competence, including languages, licences and dropped entries:
                    // three competences, one language and one INCONNU give "5".
                    SkillNumber = Profil.portefeuilleCompetences?.competences?.Count.ToString();
                    // The lists are filled through their fields, then announced, and the Has flags
                    // below are raised after them, so views switched on by those flags find complete lists.
                    _competences = new List<Competence>();
                    _qualitePro = new List<Competence>();
                    _langues = new List<Competence>();
                    _permis = new List<Competence>();
                    foreach (var competence in Profil.portefeuilleCompetences.competences)
                    {
                        // typeElement values with no matching case, and competence types other
                        // than STRUCTUREE, LIBRE and QUALITEPRO, are dropped from all four
                        // lists.
                        CompetenceLanguePermisEnum typeElement = competence.typeElement;
                        switch (typeElement)
                        {
                            case CompetenceLanguePermisEnum.COMPETENCE:
                                TypeCompetenceEnum typeCompetence = competence.typeCompetence;
                                switch (typeCompetence)
                                {
                                    case TypeCompetenceEnum.STRUCTUREE:
                                    case TypeCompetenceEnum.LIBRE:
                                        _competences.Add(competence);
                                        break;
                                    case TypeCompetenceEnum.QUALITEPRO:
                                        _qualitePro.Add(competence);
                                        break;
                                }
                                break;
                            case CompetenceLanguePermisEnum.LANGUE:
                                _langues.Add(competence);
                                break;
                            case CompetenceLanguePermisEnum.PERMIS:
                                _permis.Add(competence);
                                break;
                            case CompetenceLanguePermisEnum.INCONNU:
                                break;
                        }
                    }
                    // Notifies the bound views once the lists are full, since the fields were
                    // filled directly without going through the setters.
                    RaisePropertyChanged(nameof(Competences));
                    RaisePropertyChanged(nameof(QualitePro));
                    RaisePropertyChanged(nameof(Langues));
                    RaisePropertyChanged(nameof(Permis));
                    HasCompetences = _competences.Count > 0;
                    HasQualitePro = _qualitePro.Count > 0;
                    HasLangues = _langues.Count > 0;
                    HasPermis = _permis.Count > 0;
                }
                else
                {
                    // With no Profil or no competences the count reads "0", and the typed lists
                    // and Has flags keep their earlier values.
                    SkillNumber = 0.ToString();
                }

                HasLoaded = true;
            }
            catch (Exception ex)
            {
                // The error is logged and HasLoaded stays false, so the next call tries again from
                // the start.
                Utilities.Services.UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de chargement des informations");
            }
        }

        private string _skillNumber;
        public string SkillNumber
        {
            get => _skillNumber;
            set => SetProperty(ref _skillNumber, value);
        }

        public string IDPDP { get; set; }

        private StatutPDP _statusPromotedProfil;
        public StatutPDP StatusPromotedProfil
        {
            get => _statusPromotedProfil;
            set => SetProperty(ref _statusPromotedProfil, value);
        }

        private DateTime _datePushed;
        public DateTime DatePushed
        {
            get => _datePushed;
            set => SetProperty(ref _datePushed, value);
        }

        private string _libelleEtatElementRecrutement;
        public string LibelleEtatElementRecrutement
        {
            get => _libelleEtatElementRecrutement;
            set => SetProperty(ref _libelleEtatElementRecrutement, value);
        }

        public ElementRecrutement FavoriteElementRecrutement { get; set; }

        /// <summary>
        /// Starts as an empty collection from the constructor and can only be replaced from inside
        /// this assembly.
        /// </summary>
        public ObservableCollection<ElementRecrutement> SubElementRecrutement { get; internal set; }

        #endregion
        #region Init

        /// <summary>
        /// These initializers read the static service locator when the instance is created, before
        /// the constructor body runs.
        /// </summary>
        private IConfigurationService _configurationService = UtilitiesServicesLocator.ConfigurationService;
        private ILogger logger = UtilitiesServicesLocator.LogService.Logger;
        private IFolderManagerService _folderManager;
        private IPageDialogService _pageDialogService;

        /// <summary>
        /// The folder manager, dialog service and sign-in service are supplied by the caller and
        /// used by the favorite command; the selection image starts on its unselected name.
        /// </summary>
        public ProfilViewModel(IFolderManagerService folderManagerService, IPageDialogService pageDialogService, IAuthenticateUserService authenticateUserService)
        {
            SelectedStateImage = "dashboard_cv_selection_unselected";
            AuthenticateUserService = authenticateUserService;
            _pageDialogService = pageDialogService;
            _folderManager = folderManagerService;
            SubElementRecrutement = new ObservableCollection<ElementRecrutement>();
        }
        #endregion
    }
}
