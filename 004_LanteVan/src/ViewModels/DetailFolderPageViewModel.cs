/*
 * Backs a folder detail page that receives a list of profile view models and a folder through
 * navigation, and lets the user filter, select, contact, rename or delete. OnNavigatedTo must run
 * first: it stores the unfiltered list in _fullresults, and every filter change rebuilds
 * ProfilsViewModels from that list. Selection flags live on the shared ProfilViewModel objects, so
 * they survive filtering, and RefreshButtonAndLabel switches between the filter bar and the
 * contact button after each change. Rename and delete go through an action sheet and the folder
 * manager service. Most user actions also send an analytics tag.
 */
using LanteVan.Pages.ContactPopUp;
using LanteVan.Services.AuthenticateUserService;
using LanteVan.Services.FolderManagerService;
using LanteVan.Views.SearchResultPage.ProfilViewModel;
using Network.Facades.EX006;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Utilities.Services;
using Utilities.Services.BusyIndicatorService;
using Utilities.Services.ConfigurationService;
using Utilities.AOP.SafeCommand;
using Xamarin.Forms;

namespace LanteVan.ViewModels
{
    /// <summary>
    /// Prism view model whose bindable properties raise change notifications through SetProperty
    /// and whose commands are created lazily on first access.
    /// </summary>
    public class DetailFolderPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Taken from the service locator rather than injected; used only to look up display
        /// wording by key.
        /// </summary>
        private IConfigurationService _configurationService = UtilitiesServicesLocator.ConfigurationService;
        private IPageDialogService _dialogService;
        private IFolderManagerService _folderManagerService;
        private IAuthenticateUserService _authenticateUserService;
        private IBusyIndicatorService _busyIndicatorService;
        /// <summary>
        /// Unfiltered profile list set in OnNavigatedTo. Each filter derives from it, and with no
        /// filter active ProfilsViewModels holds this same instance.
        /// </summary>
        private ObservableCollection<ProfilViewModel> _fullresults;

        public DetailFolderPageViewModel(
            INavigationService navigationService,
            IPageDialogService dialogService,
            IBusyIndicatorService busyIndicatorService,
            IAuthenticateUserService authenticateUserService,
            IFolderManagerService folderManagerService)
            : base(navigationService)
        {
            _folderManagerService = folderManagerService;
            _authenticateUserService = authenticateUserService;
            _busyIndicatorService = busyIndicatorService;
            // Initial state only; OnNavigatedTo recalculates it from the received profiles.
            _hasResults = StateResults.HasResults;
            _dialogService = dialogService;
            // Keeps ProfilsViewModels non-null until OnNavigatedTo replaces it.
            _profilsViewModels = new ObservableCollection<ProfilViewModel>();
            // The contact popup is built once here and filled with the selected profiles each time
            // OpenContactPopUpCommand runs.
            ContactViewModel = new PopUpContactViewModel(navigationService, authenticateUserService);
        }

        #region Properties

        private bool _displayFilterBar;
        /// <summary>
        /// Shown only when there are profiles and none is selected; a selection replaces the filter
        /// bar with the contact button.
        /// </summary>
        public bool DisplayFilterBar
        {
            get { return _displayFilterBar; }
            set { SetProperty(ref _displayFilterBar, value); }
        }

        private StateResults _hasResults;
        /// <summary>
        /// HasResults means profiles are visible, NoResults means none were received, and
        /// TooFiltered means the active filters left nothing.
        /// </summary>
        public StateResults HasResults
        {
            get { return _hasResults; }
            set { SetProperty(ref _hasResults, value); }
        }

        private bool _hasSelectedElements;
        public bool HasSelectedElements
        {
            get { return _hasSelectedElements; }
            set { SetProperty(ref _hasSelectedElements, value); }
        }

        private string _TextNumberSelected;
        /// <summary>
        /// Label for the contact button, built from a wording template that contains the selected
        /// count.
        /// </summary>
        public string TextNumberSelected
        {
            get { return _TextNumberSelected; }
            set { SetProperty(ref _TextNumberSelected, value); }
        }

        private string _numberOfProfils;
        /// <summary>
        /// Stored as display text: OnNavigatedTo appends " profils" while FilterList and
        /// ClearFiltersCommand store the bare count.
        /// </summary>
        public string NumberOfProfils
        {
            get { return _numberOfProfils; }
            set { SetProperty(ref _numberOfProfils, value); }
        }

        private Dossier _folder;
        public Dossier Folder
        {
            get { return _folder; }
            set { SetProperty(ref _folder, value); }
        }

        private DelegateCommand<object> _addRemoveSelection;
        /// <summary>
        /// Takes the tapped item as an untyped parameter; anything that is not a ProfilViewModel is
        /// ignored.
        /// </summary>
        public DelegateCommand<object> AddRemoveSelectionCommand => _addRemoveSelection ?? (_addRemoveSelection = new DelegateCommand<object>(ExecuteAddRemoveSelectionCommand));

        [SafeCommand]
        private void ExecuteAddRemoveSelectionCommand(object obj)
        {
            if (obj is ProfilViewModel profilViewModel)
            {
                // Toggles the profile, keeping its image key and IsSelected flag in step, and
                // sends the matching select or deselect tag first.
                if (profilViewModel.IsSelected)
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Selection_cv::Dossier::Deselectionner_CV", "eventType=click", "typeClick=A", "PageOfClick=Selection_cv::Dossier" });

                    profilViewModel.SelectedStateImage = "dashboard_cv_selection_unselected";
                    profilViewModel.IsSelected = false;
                }
                else
                {
                    UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Selection_cv::Dossier::Selectionner_CV", "eventType=click", "typeClick=A", "PageOfClick=Selection_cv::Dossier" });

                    profilViewModel.SelectedStateImage = "dashboard_cv_selection_selected";
                    profilViewModel.IsSelected = true;
                }

                // Recomputed after each toggle so the label and bar visibility match the new
                // selection count.
                RefreshButtonAndLabel();
            }
        }

        private void RefreshButtonAndLabel()
        {
            // Counts only the currently visible profiles, so selected profiles hidden by a filter
            // do not add to the number.
            int nbProfilsSelectionnes = ProfilsViewModels.Count(profilViewModel => profilViewModel.IsSelected);
            HasSelectedElements = nbProfilsSelectionnes > 0;

            if (HasSelectedElements)
            {
                // For example, with 3 selected profiles the "<NumberContacts>" placeholder in the
                // wording becomes "3".
                TextNumberSelected = _configurationService.GetWording("FolderDetailPageContactXButton").Replace("<NumberContacts>", nbProfilsSelectionnes.ToString());
                DisplayFilterBar = false;
            }
            else
            {
                DisplayFilterBar = true;
            }
        }

        private bool _isFilteringTelephone;
        public bool IsFilteringTelephone
        {
            get { return _isFilteringTelephone; }
            set { SetProperty(ref _isFilteringTelephone, value); }
        }

        private DelegateCommand _filterTelephoneCommand;
        public DelegateCommand FilterTelephoneCommand => _filterTelephoneCommand ?? (_filterTelephoneCommand = new DelegateCommand(ExecuteFilterTelephoneCommand));

        [SafeCommand]
        private void ExecuteFilterTelephoneCommand()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Selection_cv::Dossier::Filtre::Telephone", "eventType=click", "typeClick=A", "PageOfClick=Selection_cv::Dossier" });

            // Flips the phone filter and re-derives the visible list from the full list.
            IsFilteringTelephone = !IsFilteringTelephone;
            FilterList();
        }

        private bool _isFilteringEmail;
        public bool IsFilteringEmail
        {
            get { return _isFilteringEmail; }
            set { SetProperty(ref _isFilteringEmail, value); }
        }

        private DelegateCommand _filteringEmailCommand;
        public DelegateCommand FilteringEmailCommand => _filteringEmailCommand ?? (_filteringEmailCommand = new DelegateCommand(ExecuteFilteringEmail));

        [SafeCommand]
        private void ExecuteFilteringEmail()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Selection_cv::Dossier::Filtre::Mail", "eventType=click", "typeClick=A", "PageOfClick=Selection_cv::Dossier" });

            // Flips the email filter and re-derives the visible list the same way.
            IsFilteringEmail = !IsFilteringEmail;
            FilterList();
        }

        [SafeCommand]
        private void FilterList()
        {
            if (IsFilteringTelephone && IsFilteringEmail)
            {
                // A new collection is created for each filtered case, but it holds the same
                // profile objects, so selections carry over.
                ProfilsViewModels = new ObservableCollection<ProfilViewModel>(_fullresults.Where(x => x.HasMail && x.HasTelephone));
            }
            else if (IsFilteringTelephone && !IsFilteringEmail)
            {
                ProfilsViewModels = new ObservableCollection<ProfilViewModel>(_fullresults.Where(x => x.HasTelephone));
            }
            else if (!IsFilteringTelephone && IsFilteringEmail)
            {
                ProfilsViewModels = new ObservableCollection<ProfilViewModel>(_fullresults.Where(x => x.HasMail));
            }
            else
            {
                // With both filters off the full list instance itself is shown again, not a copy.
                ProfilsViewModels = _fullresults;
            }

            // An empty result after filtering is reported as TooFiltered, never NoResults, so the
            // view can offer to clear the filters.
            HasResults = ProfilsViewModels.Count > 0 ? StateResults.HasResults : StateResults.TooFiltered;
            NumberOfProfils = ProfilsViewModels.Count.ToString();
        }

        private DelegateCommand _clearFiltersCommand;
        public DelegateCommand ClearFiltersCommand => _clearFiltersCommand ?? (_clearFiltersCommand = new DelegateCommand(ExecuteClearFiltersCommand));

        [SafeCommand]
        private void ExecuteClearFiltersCommand()
        {
            // Same end state as FilterList with both flags off: full list restored and counts
            // recalculated.
            IsFilteringEmail = false;
            IsFilteringTelephone = false;
            ProfilsViewModels = _fullresults;
            HasResults = ProfilsViewModels.Count > 0 ? StateResults.HasResults : StateResults.TooFiltered;
            NumberOfProfils = ProfilsViewModels.Count.ToString();
        }

        private DelegateCommand _popUpSelectOneMinimumCommand;
        public DelegateCommand PopUpSelectOneMinimumCommand => _popUpSelectOneMinimumCommand ?? (_popUpSelectOneMinimumCommand = new DelegateCommand(ExecutePopUpSelectOneMinimum));

        [SafeCommandAsync]
        private async void ExecutePopUpSelectOneMinimum()
        {
            try
            {
                // Untitled alert telling the user that no profile is selected; any failure is
                // logged instead of thrown.
                await _dialogService.DisplayAlertAsync(string.Empty,
                    _configurationService.GetWording(
                        "FolderDetailPagePopUpNoOneSelectedAlertTitle"),
                    _configurationService.GetWording("Global.Ok"));
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de popup");
            }
        }

        private DelegateCommand _unSelectAllCommand;
        public DelegateCommand UnSelectAllCommand => _unSelectAllCommand ?? (_unSelectAllCommand = new DelegateCommand(ExecuteUnSelectAll));

        [SafeCommand]
        private void ExecuteUnSelectAll()
        {
            // Clears only the visible profiles; profiles hidden by a filter keep their selection.
            foreach (ProfilViewModel profilViewModel in ProfilsViewModels)
            {
                if (profilViewModel.IsSelected)
                {
                    profilViewModel.SelectedStateImage = "dashboard_cv_selection_unselected";
                    profilViewModel.IsSelected = false;
                }
            }
            // With no visible selection left this shows the filter bar again.
            RefreshButtonAndLabel();
        }

        private DelegateCommand _openContactPopUpCommand;
        public DelegateCommand OpenContactPopUpCommand => _openContactPopUpCommand ?? (_openContactPopUpCommand = new DelegateCommand(ExecuteOpenContactPopUpCommand));

        [SafeCommand]
        private void ExecuteOpenContactPopUpCommand()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Selection_cv::Dossier::Contact", "eventType=click", "typeClick=A", "PageOfClick=Selection_cv::Dossier" });

            // Passes a materialized list of the visible selected profiles, tagged as a folder
            // contact.
            ContactViewModel.LoadFromProfils(ProfilsViewModels.Where(profilViewModel => profilViewModel.IsSelected).ToList(), TypeContact.Dossier);
        }

        private DelegateCommand _changeFolderCommand;
        public DelegateCommand ChangeFolderCommand => _changeFolderCommand ?? (_changeFolderCommand = new DelegateCommand(ExecuteChangeFolderCommand));

        [SafeCommandAsync]
        private async void ExecuteChangeFolderCommand()
        {
            try
            {
                // Action sheet with rename, delete, and a cancel option whose action does nothing.
                var renameFolderButton = ActionSheetButton.CreateButton(_configurationService.GetWording("DetailFolderPopUpRenameOption"), () => DisplayRenameFolder());
                var deleteFolderButton = ActionSheetButton.CreateButton(_configurationService.GetWording("DetailFolderPopUpRemoveOption"), () => DeleteFolder());

                var cancelButton = ActionSheetButton.CreateDestroyButton(_configurationService.GetWording("Global.Cancel"), () => { });

                await _dialogService.DisplayActionSheetAsync(string.Empty, renameFolderButton, deleteFolderButton, cancelButton);
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de modification d'un dossier");
            }
        }

        [SafeCommandAsync]
        private async void DeleteFolder()
        {
            try
            {
                UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Selection_cv::Dossier::Supprimer_dossier", "eventType=click", "typeClick=A", "PageOfClick=Selection_cv::Dossier" });

                // Yes/No confirmation; response is true only when the user picks the Yes option.
                bool response = await _dialogService.DisplayAlertAsync(_configurationService.GetWording(
                    "DeletFolderConfirmationPopUpTitle"),
                    _configurationService.GetWording(
                        "DeletFolderConfirmationPopUpMessage"),
                    _configurationService.GetWording("Global.OUI"),
                    _configurationService.GetWording("Global.NON"));

                if (response)
                {
                    // The service reports success as a flag; on false the page stays open and
                    // nothing is shown.
                    bool isDossierDestroyed = await _folderManagerService.DeletDossier(Folder);

                    if (isDossierDestroyed)
                    {
                        // The success message is passed back to the previous page under the
                        // "AcceuilPageViewModel" key.
                        var navigationParameters = new NavigationParameters();
                        navigationParameters.Add("AcceuilPageViewModel",
                            _configurationService.GetWording("FolderWasSuccessfullyDestroyedSnackbar"));

                        // Navigation is started without being awaited.
                        _ = NavigationService.GoBackAsync(navigationParameters);
                    }
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de suppression de dossier");
            }
        }

        private void DisplayRenameFolder()
        {
            UtilitiesServicesLocator.TagCommanderService.SendTags(new string[] { "Name=Selection_cv::Dossier::Renommer_dossier", "eventType=click", "typeClick=A", "PageOfClick=Selection_cv::Dossier" });

            // Opens the rename dialog prefilled with the current title.
            ShowRenameFolder = true;
            NewTitle = Title;
        }

        private DelegateCommand _renameFolderCommand;
        public DelegateCommand RenameFolderCommand => _renameFolderCommand ?? (_renameFolderCommand = new DelegateCommand(ExecuteRenameFolderCommand));

        [SafeCommandAsync]
        private async void ExecuteRenameFolderCommand()
        {
            try
            {
                // IsNullOrWhiteSpace also covers null and empty; a blank or whitespace-only title
                // shows an alert and keeps the dialog open.
                if (string.IsNullOrEmpty(NewTitle) || string.IsNullOrWhiteSpace(NewTitle))
                {
                    await _dialogService.DisplayAlertAsync(string.Empty,
                        _configurationService.GetWording(
                            "CarouselProfilDetailPagePopUpCreateFolderAlertTitle"),
                        _configurationService.GetWording("Global.Ok"));
                }
                else
                {
                    ShowRenameFolder = false;

                    // Pauses 300 ms between hiding the rename dialog and showing the busy dialog.
                    await Task.Delay(300);

                    // The task returned by the busy dialog is discarded, so this method returns
                    // without waiting for the rename to finish.
                    _ = _busyIndicatorService.ShowBusyDialog(RenameFolderCall(), "DefaultBusyDialogView");
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de Renommage de dossier");
            }
        }

        /// <summary>
        /// Sends the folder id as a string with the new title. On success it updates Title, then
        /// refreshes the service's folder data and the folder and favorite information of the
        /// visible profiles. On failure nothing changes and NewTitle keeps the typed text.
        /// </summary>
        private async Task RenameFolderCall()
        {
            bool success = await _folderManagerService.RenameDossier(_folder.idDossier.ToString(), NewTitle);

            if (success)
            {
                Title = NewTitle;
                await _folderManagerService.RefreshAll();
                await _folderManagerService.AddInformationFavoritAndFolders(ProfilsViewModels.ToList());
            }
        }

        private DelegateCommand _closingDialog;
        public DelegateCommand ClosingDialogCommand => _closingDialog ?? (_closingDialog = new DelegateCommand(ExecuteClosingDialogCommand));

        [SafeCommand]
        private void ExecuteClosingDialogCommand()
        {
            // Cancelling the dialog discards the typed text by resetting NewTitle to the current
            // title.
            ShowRenameFolder = false;
            NewTitle = Title;
        }

        private bool _showRenameFolder;
        public bool ShowRenameFolder
        {
            get { return _showRenameFolder; }
            set { SetProperty(ref _showRenameFolder, value); }
        }

        private string _newTitle;
        public string NewTitle
        {
            get { return _newTitle; }
            set { SetProperty(ref _newTitle, value); }
        }

        private bool _isSubFolder;
        /// <summary>
        /// False for the favorites folder and true for any other folder; set in OnNavigatedTo.
        /// </summary>
        public bool IsSubFolder
        {
            get { return _isSubFolder; }
            set { SetProperty(ref _isSubFolder, value); }
        }

        private DelegateCommand _startNewSearchCommand;
        public DelegateCommand StartNewSearchCommand => _startNewSearchCommand ?? (_startNewSearchCommand = new DelegateCommand(ExecuteStartNewSearchCommand));

        [SafeCommand]
        private void ExecuteStartNewSearchCommand()
        {
            // Relative Prism URI: the leading "../" removes this page from the stack before
            // SearchParametersPage is pushed.
            NavigationService.NavigateAsync("../SearchParametersPage");
        }

        private ObservableCollection<ProfilViewModel> _profilsViewModels;
        public ObservableCollection<ProfilViewModel> ProfilsViewModels
        {
            get { return _profilsViewModels; }
            set { SetProperty(ref _profilsViewModels, value); }
        }

        [SafeCommand]
        public void NavigateToProfilDetail(int itemIndex)
        {
            var navigationParameters = new NavigationParameters();
            navigationParameters.Add("profils", ProfilsViewModels);
            navigationParameters.Add("index", itemIndex);
            // Passes the stored display string, which may include the " profils" suffix.
            navigationParameters.Add("numberOfProfils", _numberOfProfils);
            navigationParameters.Add("DetailFolderPageViewModel", Folder.idDossier);
            _ = NavigationService.NavigateAsync("CarouselViewProfilDetail", navigationParameters);
        }

        public PopUpContactViewModel ContactViewModel { get; set; }

        private bool _bottomBarVisibility;
        public bool BottomBarVisibility
        {
            get { return _bottomBarVisibility; }
            set { SetProperty(ref _bottomBarVisibility, value); }
        }
        #endregion

        #region method
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The received list is copied into a new ObservableCollection, and _fullresults then
            // points to that same collection.
            if (parameters.ContainsKey("ProfilMatch"))
            {
                ProfilsViewModels = new ObservableCollection<ProfilViewModel>(parameters.GetValue<List<ProfilViewModel>>("ProfilMatch"));

                NumberOfProfils = ProfilsViewModels.Count.ToString() + " profils";
                _fullresults = _profilsViewModels;
            }
            if (parameters.ContainsKey("Dossier"))
            {
                // Assigns the backing field directly, so no change notification is raised for
                // Folder.
                _folder = parameters.GetValue<Dossier>("Dossier");
                // Both special labels denote the favorites folder and get a localized title. A
                // null folder falls to the else branch, which gives a null title with IsSubFolder
                // true.
                if (_folder?.libelle == "mesProfilSelectionnes" || _folder?.libelle == "mesCVSelectionnes")
                {
                    Title = _configurationService.GetWording("FolderTabFavoriteElementText");
                    IsSubFolder = false;
                }
                else
                {
                    Title = _folder?.libelle;
                    IsSubFolder = true;
                }
            }
            // With no profiles, or no "ProfilMatch" parameter and an empty list, the page shows
            // NoResults.
            HasResults = ProfilsViewModels?.Count > 0 ? StateResults.HasResults : StateResults.NoResults;
            // The filter bar stays hidden when the list is empty or a selection already exists.
            DisplayFilterBar = ProfilsViewModels?.Count > 0 && !HasSelectedElements;
        }

        public override void Destroy()
        {
            // Removes this instance's "ProfilFavorite" message subscription before the base
            // cleanup runs.
            MessagingCenter.Unsubscribe<ProfilViewModel>(this, "ProfilFavorite");
            base.Destroy();
        }
        #endregion
    }
}
