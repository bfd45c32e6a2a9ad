/*
 * Holds the state of a page of profile search results and of saving that search as an abonnement.
 * OnNavigatedTo receives the search executor, and optionally an existing abonnement, and fills
 * SearchResults with the first batch. CheckAndLoadMoreProfils then fetches further pages on the
 * same executor by moving its start offset to the number already loaded. The subscribe icon
 * toggles: with _abonnement set it deletes the abonnement; otherwise it may ask the user to log
 * in, then opens the naming popup. SaveAbonnementCommand converts the search criteria into an
 * abonnement and posts it. Both outcomes are confirmed by a snackbar shown for 2.5 seconds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanteVan.Pages.Acceuil.OngletRecherche;
using LanteVan.Services;
using LanteVan.Services.AuthenticateUserService;
using LanteVan.Services.FolderManagerService;
using LanteVan.ViewModels;
using Network.Authentication.OAuth2.Enumerations;
using Network.Facades.EX032;
using Network.Facades.EX032.Models;
using Network.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Utilities.AOP.SafeCommand;
using Utilities.Services;

namespace LanteVan.Views.SearchResultPage
{
    /// <summary>
    /// Résultats d'une recherche de profils, page par page, et sauvegarde de la recherche (abonnement)
    /// </summary>
    public class SearchResultPageViewModel : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// Total count reported by the server, not the number loaded. Paging stops once
        /// SearchResults.Count reaches it.
        /// </summary>
        private int _numberOfProfils;
        public int NumberOfProfils
        {
            get => _numberOfProfils;
            set => SetProperty(ref _numberOfProfils, value);
        }

        /// <summary>
        /// Starts true so the empty-result state is not shown before navigation delivers the
        /// results.
        /// </summary>
        private bool _hasResults = true;
        public bool HasResults
        {
            get => _hasResults;
            set => SetProperty(ref _hasResults, value);
        }

        private ObservableCollection<ProfilViewModel.ProfilViewModel> _searchResults;
        public ObservableCollection<ProfilViewModel.ProfilViewModel> SearchResults
        {
            get => _searchResults;
            set => SetProperty(ref _searchResults, value);
        }

        private bool _loadingMoreResults;
        public bool LoadingMoreResults
        {
            get => _loadingMoreResults;
            set => SetProperty(ref _loadingMoreResults, value);
        }

        /// <summary>
        /// Icon name for the header button. It switches to the unsubscribe icon once _abonnement is
        /// set and back to the subscribe icon after deletion.
        /// </summary>
        private string _imageAddDelAbonnement = "cv_list_header_subscribe";
        public string ImageAddDelAbonnement
        {
            get => _imageAddDelAbonnement;
            set => SetProperty(ref _imageAddDelAbonnement, value);
        }

        /// <summary>
        /// True displays the naming popup. Both the closing command and a successful save set it
        /// back to false.
        /// </summary>
        private bool _showCreateAbonnement;
        public bool ShowCreateAbonnement
        {
            get => _showCreateAbonnement;
            set => SetProperty(ref _showCreateAbonnement, value);
        }

        private string _abonnementName;
        public string AbonnementName
        {
            get => _abonnementName;
            set
            {
                // SetProperty runs first. IsSaveButtonEnabled is then recomputed on every
                // assignment, even when the value did not change.
                SetProperty(ref _abonnementName, value);
                IsSaveButtonEnabled = !string.IsNullOrWhiteSpace(value);
            }
        }

        private bool _isSaveButtonEnabled;
        public bool IsSaveButtonEnabled
        {
            get => _isSaveButtonEnabled;
            set => SetProperty(ref _isSaveButtonEnabled, value);
        }

        /// <summary>
        /// Drives the snackbar visibility, toggled only by DisplaySnackbar.
        /// </summary>
        private bool _bottomBarVisibility;
        public bool BottomBarVisibility
        {
            get => _bottomBarVisibility;
            set => SetProperty(ref _bottomBarVisibility, value);
        }

        private string _snackbarMessage;
        public string SnackbarMessage
        {
            get => _snackbarMessage;
            set => SetProperty(ref _snackbarMessage, value);
        }

        #endregion

        #region Commands

        private DelegateCommand _addOrRemoveAbonnementCommand;
        /// <summary>
        /// Each command is created on first access and cached, so bindings always get the same
        /// instance.
        /// </summary>
        public DelegateCommand AddOrRemoveAbonnementCommand => _addOrRemoveAbonnementCommand ?? (_addOrRemoveAbonnementCommand = new DelegateCommand(ExecuteAddOrRemoveAbonnementCommand));

        private DelegateCommand _closingDialogCommand;
        public DelegateCommand ClosingDialogCommand => _closingDialogCommand ?? (_closingDialogCommand = new DelegateCommand(() => ShowCreateAbonnement = false));

        private DelegateCommand _saveAbonnementCommand;
        public DelegateCommand SaveAbonnementCommand => _saveAbonnementCommand ?? (_saveAbonnementCommand = new DelegateCommand(ExecuteSaveAbonnementCommand));

        #endregion

        /// <summary>
        /// Shared with the detail page through navigation. Paging changes its SearchParameters and
        /// replaces its SearchResult.
        /// </summary>
        private SearchServiceExecutor _search;
        //Recherche sauvegardée affichée, null tant que la recherche n'est pas sauvegardée
        private EX032_RestitutionPFCEM.Abonnement _abonnement;

        private readonly IFolderManagerService _folderManagerService;
        private readonly IPageDialogService _pageDialogService;
        private readonly IAuthenticateUserService _authenticateUserService;

        public SearchResultPageViewModel(INavigationService navigationService, IFolderManagerService folderManagerService, IPageDialogService pageDialogService, IAuthenticateUserService authenticateUserService) : base(navigationService)
        {
            _folderManagerService = folderManagerService;
            _pageDialogService = pageDialogService;
            _authenticateUserService = authenticateUserService;
            Title = "Résultats";
        }

        /// <summary>
        /// True only when the token store is in user-credentials mode. An application-mode token
        /// counts as not connected.
        /// </summary>
        private static bool IsConnected => NetworkServiceLocator.ConnectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials;

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Arriving from a saved search: the page title becomes the abonnement name and the
            // header shows the unsubscribe icon.
            if (parameters.ContainsKey("AbonnementViewModel"))
            {
                _abonnement = parameters.GetValue<AbonnementViewModel>("AbonnementViewModel")?.Abonnement;
                Title = _abonnement?.nom;
                ImageAddDelAbonnement = "cv_list_header_unsubscribe";
            }
            if (parameters.ContainsKey("SearchServiceExecutor"))
            {
                _search = parameters.GetValue<SearchServiceExecutor>("SearchServiceExecutor");
                // A missing count becomes 0, which sets HasResults to false. The list is recreated
                // before the first batch is appended.
                NumberOfProfils = _search.SearchResult?.nombreResultats ?? 0;
                HasResults = NumberOfProfils > 0;
                SearchResults = new ObservableCollection<ProfilViewModel.ProfilViewModel>();
                AddResults(_search.SearchResult);
            }
        }

        /// <summary>
        /// A null result or null match list adds nothing. New items are appended to SearchResults
        /// and also collected in ajouts. That way favourites and folders are fetched in one call
        /// for just this batch, and only for a connected user.
        /// </summary>
        private void AddResults(SearchResult result)
        {
            var ajouts = new List<ProfilViewModel.ProfilViewModel>();
            foreach (var profilMatch in result?.resultats ?? new List<ProfilMatch>())
            {
                var profil = new ProfilViewModel.ProfilViewModel(_folderManagerService, _pageDialogService, _authenticateUserService);
                profil.FromProfilMatch(profilMatch);
                SearchResults.Add(profil);
                ajouts.Add(profil);
            }
            //Favoris et dossiers du recruteur connecté
            if (IsConnected && ajouts.Count > 0)
                _folderManagerService.AddInformationFavoritAndFolders(ajouts);
        }

        /// <summary>
        /// Charge la page suivante quand le dernier profil chargé apparaît
        /// </summary>
        public async void CheckAndLoadMoreProfils(int itemIndex)
        {
            try
            {
                // Loads only when the appearing item is the last one loaded, no load is running,
                // and fewer than the total are loaded. Example: 20 loaded, 55 in total, itemIndex
                // 19 starts a load; itemIndex 18 or a count of 55 does nothing.
                if (_search == null || LoadingMoreResults || itemIndex < SearchResults.Count - 1 || SearchResults.Count >= NumberOfProfils) return;
                LoadingMoreResults = true;
                // The start offset equals the count already loaded, so with 20 items the next
                // request starts at position 20.
                _search.SearchParameters.parametresTechniques.positionDebut = SearchResults.Count;
                // When the search reports failure, nothing is appended and the next scroll to the
                // end can try again.
                if (await _search.RechercheByCriteres(CancellationToken.None))
                    AddResults(_search.SearchResult);
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Chargement des profils suivants");
            }
            finally
            {
                // Cleared in finally so an exception never leaves paging blocked. Exceptions are
                // caught inside because an async void method cannot pass them to a caller.
                LoadingMoreResults = false;
            }
        }

        public void NavigateToProfilDetail(int itemIndex)
        {
            // Passes the live SearchResults collection and the executor by reference, along with a
            // label such as "55 profils". The detail page can therefore keep paging the same
            // search.
            var navigationParameters = new NavigationParameters
            {
                { "profils", SearchResults },
                { "index", itemIndex },
                { "numberOfProfils", $"{NumberOfProfils} profils" },
                { "SearchServiceExecutor", _search }
            };
            // The navigation task is discarded, not awaited.
            _ = NavigationService.NavigateAsync("CarouselViewProfilDetail", navigationParameters);
        }

        [SafeCommandAsync]
        private async void ExecuteAddOrRemoveAbonnementCommand()
        {
            try
            {
                // Toggle: an existing abonnement is deleted. On success the page reverts to the
                // unsaved state; on failure nothing changes. In both cases the popup is not
                // opened.
                if (_abonnement != null)
                {
                    if (await EX032_RestitutionPFCEM.DelSuprimeAbonement(_abonnement.idAboProfil.ToString(), CancellationToken.None, true))
                    {
                        _abonnement = null;
                        ImageAddDelAbonnement = "cv_list_header_subscribe";
                        await DisplaySnackbar(UtilitiesServicesLocator.ConfigurationService.GetWording("SearchResultPageAbonnementRemovedSnackbarText"));
                    }
                    return;
                }
                // Saving requires a logged-in user. Declining the prompt, or a failed connection
                // or certification, ends the command without opening the popup.
                if (!IsConnected)
                {
                    var configuration = UtilitiesServicesLocator.ConfigurationService;
                    var connexion = await _pageDialogService.DisplayAlertAsync(configuration.GetWording("PopUpSavingAbonnementTitle"),
                                                                               configuration.GetWording("SaveAbonnementConnectionPopUpMessage"),
                                                                               configuration.GetWording("SaveAbonnementConnectionPopUpConnect"),
                                                                               configuration.GetWording("SaveAbonnementConnectionPopUpCancel"));
                    if (!connexion || !await _authenticateUserService.ConnectAndCheckCertified()) return;
                }
                // Clearing the name first means no earlier text remains, and the setter turns the
                // Save button off before the popup appears.
                AbonnementName = string.Empty;
                ShowCreateAbonnement = true;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Sauvegarde ou suppression de la recherche");
            }
        }

        [SafeCommandAsync]
        private async void ExecuteSaveAbonnementCommand()
        {
            try
            {
                // Builds the abonnement from the executor's current search parameters and the
                // place label shown for it.
                var abonnement = new EX032_RestitutionPFCEM.Abonnement { nom = AbonnementName, criteresRechercheAbo = await CriteresAbonnement(_search.SearchParameters, _search.LibelleLieu) };
                _abonnement = await EX032_RestitutionPFCEM.PostCreeAbonnement(abonnement, true, CancellationToken.None);
                // A null result means creation did not succeed. The popup stays open so the user
                // can retry.
                if (_abonnement == null) return;
                // On success the page switches to the saved state: popup closed, title set to the
                // saved name, unsubscribe icon shown.
                ShowCreateAbonnement = false;
                Title = _abonnement.nom;
                ImageAddDelAbonnement = "cv_list_header_unsubscribe";
                await DisplaySnackbar(UtilitiesServicesLocator.ConfigurationService.GetWording("SearchResultPageAbonnementCreatedSnackbarText"));
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Création de l'abonnement");
            }
        }

        /// <summary>
        /// Critères de la recherche sous la forme d'un abonnement, tels que l'onglet Recherches les relit
        /// </summary>
        private static async Task<EX032_RestitutionPFCEM.Criteresrechercheabo> CriteresAbonnement(SearchQueryParameters parameters, string libelleLieu)
        {
            var criteres = parameters.criteres;
            var nomenclatures = await ReferentielsService.GetEX018NOMENCLATURE();
            int ordre = 0;
            // One place entry per non-empty level, in the order commune, département, région,
            // pays, each tagged with its type code. Every entry carries the same libelleLieu. With
            // a commune and a département set, two entries are produced.
            var lieux = new[] { ("CO", criteres.commune), ("DT", criteres.departement), ("RE", criteres.region), ("PA", criteres.paysContinent) }
                .Where(x => !string.IsNullOrEmpty(x.Item2))
                .Select(x => new LieuAbonement { type = x.Item1, code = x.Item2, libelle = libelleLieu })
                .ToList();
            // The three filters taken from the criteria come first; any extra filters in the
            // parameters are appended after them. profilMisAJourDepuis is stored as its string
            // form.
            var filtres = new List<Filtre>
            {
                new Filtre { nomFiltre = "niveauExperience", valeurs = criteres.niveauExperience },
                new Filtre { nomFiltre = "niveauMobilite", valeurs = criteres.niveauMobilite },
                new Filtre { nomFiltre = "profilMisAJourDepuis", valeurs = new List<string> { criteres.profilMisAJourDepuis.ToString() } },
            };
            filtres.AddRange(parameters.filtres ?? new List<Filtre>());
            return new EX032_RestitutionPFCEM.Criteresrechercheabo
            {
                tagMetier = criteres.tagMetier,
                listeMotscles = criteres.tagsMotsCles.Select(x => new MotsCles { tagMotCle = x, typeMotCle = "A", numOrdre = ++ordre })
                    .Concat(criteres.tagsCompetences.Select(x => new MotsCles { tagMotCle = x, typeMotCle = "C", numOrdre = ++ordre })).ToList(),
                listeLieux = lieux,
                listeFiltres = filtres,
                listeFormations = criteres.formations.Select(x => new Formation { idDomaineFormation = int.TryParse(x.formacode, out var domaine) ? domaine : (int?)null, codeNiveau = x.niveauFormation }).ToList(),
                listeLangues = criteres.langues.Select(x => new Langue { codeLangue = x.codeLangue, codeNiveau = int.TryParse(x.niveauLangue, out var niveau) ? niveau : (int?)null }).ToList(),
                listePermis = criteres.permis.Select(x => new Permis { code = x }).ToList(),
                idTypeContrat = nomenclatures?.listeTypesContrat?.FirstOrDefault(x => x.codeHugo != null && x.codeHugo == criteres.typeContrat)?.code,
                dureeContrat = criteres.dureeContrat,
                dureeHebdomadaire = int.TryParse(criteres.dureeHebdomadaire, out var heures) ? heures : (int?)null,
            };
        }

        private async Task DisplaySnackbar(string message)
        {
            // The message is set before the bar becomes visible, so the bar never shows stale
            // text. The bar then hides after 2.5 seconds.
            SnackbarMessage = message;
            BottomBarVisibility = true;
            await Task.Delay(2500);
            BottomBarVisibility = false;
        }
    }
}
