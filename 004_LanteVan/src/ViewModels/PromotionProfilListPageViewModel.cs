/*
 * Shows a list of profiles received through navigation, sorted by promotion status and then by
 * pushed date, and lets the user open one in a carousel detail page or start a new search.
 * OnNavigatedTo keeps the "ProfilMatch" list as the full result set, sorts it into
 * ProfilsViewModels, and sets a count label and a result state the page binds to. The commands are
 * built on first access and then reused. Destroy removes any "ProfilFavorite" MessagingCenter
 * subscription for this instance before the base teardown runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LanteVan.Pages.ContactPopUp;
using LanteVan.Services.AuthenticateUserService;
using LanteVan.Services.FolderManagerService;
using LanteVan.Views.SearchResultPage.ProfilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Utilities.AOP.SafeCommand;
using Utilities.Services.BusyIndicatorService;
using Utilities.Services.ConfigurationService;
using Xamarin.Forms;
using static Utilities.Services.UtilitiesServicesLocator;

namespace LanteVan.ViewModels
{
    public class PromotionProfilListPageViewModel : ViewModelBase
    {
        #region services
        private IPageDialogService _dialogService;
        /// <summary>
        /// Taken from the static utilities locator, not from the constructor; it supplies the
        /// wording for the alert texts.
        /// </summary>
        private readonly IConfigurationService _configurationService = ConfigurationService;
        private IFolderManagerService _folderManagerService;
        private IAuthenticateUserService _authenticateUserService;
        private IBusyIndicatorService _busyIndicatorService;
        #endregion
        #region Fields
        /// <summary>
        /// Unsorted results from the last navigation that carried "ProfilMatch"; a later navigation
        /// without that key re-sorts this same set.
        /// </summary>
        private ObservableCollection<ProfilViewModel> _fullresults;
        private bool _displayFilterBar;
        private StateResults _hasResults;
        private string _numberOfProfils;
        private DelegateCommand _popUpSelectOneMinimumCommand;
        private DelegateCommand _startNewSearchCommand;
        private ObservableCollection<ProfilViewModel> _profilsViewModels;
        #endregion
        [SafeCommand]
        public void NavigateToProfilDetail(int itemIndex)
        {
            // The index refers to the sorted ProfilsViewModels, and the whole sorted collection is
            // passed, so the carousel opens on the tapped profile. The count passed is the label
            // text, for example "12 profils".
            NavigationService.NavigateAsync("CarouselViewProfilDetail",
                   new NavigationParameters
                   {
                            { "profils", ProfilsViewModels },
                            { "index", itemIndex },
                            { "numberOfProfils" , _numberOfProfils },
                            { "StatutPDP", "StatutPDP" },
                   });
        }

        #region Properties

        public bool DisplayFilterBar
        {
            get => _displayFilterBar;
            set => SetProperty(ref _displayFilterBar, value);
        }

        public StateResults HasResults
        {
            get => _hasResults;
            set => SetProperty(ref _hasResults, value);
        }
        public string NumberOfProfils
        {
            get => _numberOfProfils;
            set => SetProperty(ref _numberOfProfils, value);
        }
        /// <summary>
        /// The alert has an empty title, the configured wording as its message and the configured
        /// OK wording as its button.
        /// </summary>
        public DelegateCommand PopUpSelectOneMinimumCommand => _popUpSelectOneMinimumCommand ?? (_popUpSelectOneMinimumCommand = new DelegateCommand(ExecutePopUpSelectOneMinimum));
        [SafeCommandAsync]
        private async void ExecutePopUpSelectOneMinimum() => await _dialogService.DisplayAlertAsync(string.Empty, _configurationService.GetWording("FolderDetailPagePopUpNoOneSelectedAlertTitle"), _configurationService.GetWording("Global.Ok"));

        public DelegateCommand StartNewSearchCommand => _startNewSearchCommand ?? (_startNewSearchCommand = new DelegateCommand(ExecuteStartNewSearchCommand));
        [SafeCommand]
        private void ExecuteStartNewSearchCommand() => NavigationService.NavigateAsync("../SearchParametersPage");

        public ObservableCollection<ProfilViewModel> ProfilsViewModels
        {
            get => _profilsViewModels;
            set => SetProperty(ref _profilsViewModels, value);
        }
        public PopUpContactViewModel ContactViewModel { get; set; }
        #region animations
        private bool _bottomBarVisibility;
        public bool BottomBarVisibility
        {
            get => _bottomBarVisibility;
            set => SetProperty(ref _bottomBarVisibility, value);
        }
        #endregion
        #endregion
        #region Ctor
        public PromotionProfilListPageViewModel(INavigationService navigationService,
                                          IPageDialogService dialogService,
                                          IBusyIndicatorService busyIndicatorService,
                                          IAuthenticateUserService authenticateUserService,
                                          IFolderManagerService folderManagerService) : base(navigationService)
        {
            _folderManagerService = folderManagerService;
            _authenticateUserService = authenticateUserService;
            _busyIndicatorService = busyIndicatorService;
            // Set through the field, so no change notification is raised; OnNavigatedTo replaces
            // it once the results are known.
            _hasResults = StateResults.HasResults;
            _dialogService = dialogService;
            _profilsViewModels = new ObservableCollection<ProfilViewModel>();
            // The contact popup gets the same navigation and authentication services as this page.
            ContactViewModel = new PopUpContactViewModel(navigationService, authenticateUserService);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("ProfilMatch"))
            {
                // The incoming list is copied into a new collection, so the caller's list is never
                // the one displayed.
                _fullresults = new ObservableCollection<ProfilViewModel>(parameters.GetValue<List<ProfilViewModel>>("ProfilMatch"));
            }
            // A new sorted collection replaces the bound one, rather than the existing one being
            // reordered item by item.
            ProfilsViewModels = ActualiseOrderOfProfils(_fullresults);
            NumberOfProfils = ProfilsViewModels.Count.ToString() + " profils";
            // Two profiles give HasResults, and an empty list gives NoResults.
            HasResults = ProfilsViewModels?.Count > 0 ? StateResults.HasResults : StateResults.NoResults;
        }
        /// <summary>
        /// Les profils sont triés selon leur statut de promotion, puis du plus récent au plus ancien.
        /// </summary>
        private ObservableCollection<ProfilViewModel> ActualiseOrderOfProfils(ObservableCollection<ProfilViewModel> fullresults)
        {
            // Lookup table indexed by the enum's integer value, where a lower entry sorts first.
            // Values 0, 1 and 2 map to 1, 2 and 3, while 3 maps to 5 and 4 maps to 4, so status 4
            // is listed before status 3. A value outside 0 to 4 throws IndexOutOfRangeException.
            var orderStatutPDP = new int[] { 1, 2, 3, 5, 4 };
            // Within one status, the newest DatePushed comes first; LINQ's orderby is stable, so
            // profiles with equal keys keep their incoming order.
            return new ObservableCollection<ProfilViewModel>((from profil in fullresults
                                                              orderby orderStatutPDP[(int)profil.StatusPromotedProfil]
                                                              ascending, profil.DatePushed descending
                                                              select profil
                               ).ToList()
                               );
        }
        public override void Destroy()
        {
            // Unsubscribing here stops MessagingCenter from delivering messages to this view model
            // after the page is destroyed.
            MessagingCenter.Unsubscribe<ProfilViewModel>(this, "ProfilFavorite");
            base.Destroy();
        }
        #endregion
    }
}
