/*
 * Drives the home screen's search tab, which shows the signed-in user's saved subscriptions
 * (abonnements) fetched from the EX032 facade and the search history kept in local storage.
 * RefreshLists loads both lists in turn and holds DisplaySmallRefresh true while it runs.
 * GotoAbonnement waits for that flag to clear, turns a subscription's stored criteria into a
 * search request, runs a count and opens the result page. Deleting a history entry can be undone:
 * the entry and its index are kept for three seconds, and cancelling puts it back, saves and
 * reloads. Connection and disconnection events from the authentication service update the flags
 * that drive what the tab shows.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LanteVan.Services;
using LanteVan.Services.AuthenticateUserService;
using LanteVan.ViewModels;
using Network.Authentication.OAuth2.Enumerations;
using Network.Facades.EX018;
using Network.Facades.EX032;
using Network.Facades.EX032.Models;
using Network.Services;
using Network.Services.ConnectionService;
using Prism.Commands;
using Prism.Navigation;
using Utilities.AOP.Analytics;
using Utilities.AOP.SafeCommand;
using Utilities.Services.BusyIndicatorService;
using Utilities.Services;
using Utilities.StorageService;

namespace LanteVan.Pages.Acceuil.OngletRecherche
{
    public class RechercheTabViewModel : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// True only while RefreshLists is running. GotoAbonnement polls the backing field so it
        /// never builds a search against a subscription list that is being replaced.
        /// </summary>
        private bool _displaySmallRefresh;
        public bool DisplaySmallRefresh
        {
            get => _displaySmallRefresh;
            set => SetProperty(ref _displaySmallRefresh, value);
        }
        
        private bool _hasHistory;
        public bool HasHistory 
        {
            get => _hasHistory;
            set => SetProperty(ref _hasHistory, value);
        }
        /// <summary>
        /// Sends an analytics tag and opens SearchParametersPage with the chosen history entry
        /// under the key "SearchHistoryViewModel". The navigation task is not awaited.
        /// </summary>
        [SafeCommand]
        internal void NavigateToHistory(Object item)
        {
            var navigationparams = new NavigationParameters {{"SearchHistoryViewModel", item}};
            UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Accueil_recherches::Lancer_recherche_historique", "eventType=click", "typeClick=Navigation", "PageOfClick=Accueil_recherches");
            _navigationService.NavigateAsync("SearchParametersPage", navigationparams);
        }
        
        /// <summary>
        /// Sets BlockRefresh so that RefreshLists returns at once while the busy dialog covers the
        /// whole subscription search and navigation.
        /// </summary>
        [SafeCommandAsync]
        internal async void NavigateToAbonnement(Object item)
        {
            try
            {
                BlockRefresh = true;
                // Calling GotoAbonnement here starts it, and it runs up to its first await before
                // ShowBusyDialog receives the task.
                await _busyIndicatorService.ShowBusyDialog(GotoAbonnement(item), "DefaultBusyDialogView");
                BlockRefresh = false;
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur de navigation");
            }
            
        }
        
        /// <summary>
        /// Rebuilds a search request from the subscription's stored criteria and counts the results
        /// before navigating. Every failure is logged here and never reaches the caller, so on a
        /// failure the user stays on the tab.
        /// </summary>
        private async Task GotoAbonnement(Object item)
        {
            // Declared outside the try so the pattern variable and these locals are reachable
            // through the whole method body.
            SearchServiceExecutor search;
            Nomenclatures nomenclatures;
            try
            {
                UtilitiesServicesLocator.TagCommanderService.SendTags("Name=Accueil_recherches::Lancer_recherche_sauvegardee", "eventType=click", "typeClick=Navigation", "PageOfClick=Accueil_recherches");

                //On attend que le rafraichissement soit terminé
                while (_displaySmallRefresh) await Task.Delay(200);

                //On vérifie qu'on est connecté et que le ViewModel dipose des infos
                if ((!(item is AbonnementViewModel abonnementVM)) || abonnementVM.Abonnement?.idAboProfil == 0 || Abonnements.FirstOrDefault(x => x.Abonnement.idAboProfil == abonnementVM.Abonnement.idAboProfil) == null) return;
                
                // The item is only used once it is an AbonnementViewModel whose idAboProfil is
                // nonzero and still present in the current Abonnements list. The fixed part of the
                // request asks for the first 25 results from position 0, with a minimum score of
                // 60. The date is UTC and formatted without a zone suffix.
                search = new SearchServiceExecutor
                {
                    SearchParameters = new SearchQueryParameters
                    {
                        criteres = new Criteres {origineUtilisateur = "INTERNAUTE"},
                        identificationClient = new Identificationclient
                        {
                            nomApplication = "PN025-recruteurmobile",
                            date = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss")
                        },
                        parametresTechniques = new ParametresTechniques
                        {
                            nombreMaximumResultats = 25,
                            positionDebut = 0,
                            tri = 0,
                            seuilScoreMinimum = 60
                        },
                        filtres = new System.Collections.Generic.List<Filtre>()
                    }
                };
                // The nomenclatures are fetched once and used only to map the subscription's
                // contract type to its codeHugo.
                nomenclatures = await ReferentielsService.GetEX018NOMENCLATURE();
                
                // A blank tagMetier leaves the criterion at its default.
                if (!string.IsNullOrWhiteSpace(abonnementVM.Abonnement.criteresRechercheAbo.tagMetier))
                {
                    search.SearchParameters.criteres.tagMetier = abonnementVM.Abonnement.criteresRechercheAbo.tagMetier;
                }
                
                // Keywords of type "A" go to tagsMotsCles. Every other type, null included, goes
                // to tagsCompetences. For example, a keyword {typeMotCle "A", tagMotCle "x"} ends
                // up in tagsMotsCles.
                foreach (var mot in abonnementVM.Abonnement.criteresRechercheAbo.listeMotscles)
                {
                    if(mot.typeMotCle != "A")
                    {
                        search.SearchParameters.criteres.tagsCompetences.Add(mot.tagMotCle);
                    }
                    else
                    {
                        search.SearchParameters.criteres.tagsMotsCles.Add(mot.tagMotCle);
                    }
                }

                //Lieu du cabonnement
                if (abonnementVM.Abonnement.criteresRechercheAbo.listeLieux?.Count > 0)
                {
                    foreach (var lieu in abonnementVM.Abonnement.criteresRechercheAbo.listeLieux)
                    {
                        // Each place overwrites the single field for its type, so when two places
                        // share a type the last one wins. "PA" and "CT" both fill paysContinent,
                        // and unknown types are ignored.
                        switch (lieu.type)
                        {
                            case "CO":
                                search.SearchParameters.criteres.commune = lieu.code;
                                break;
                            case "DT":
                                search.SearchParameters.criteres.departement = lieu.code;
                                break;
                            case "RE":
                                search.SearchParameters.criteres.region = lieu.code;
                                break;
                            case "PA":
                            case "CT":
                                search.SearchParameters.criteres.paysContinent = lieu.code;
                                break;
                        }
                    }
                }

                //Filtres
                //L'expérience
                if (abonnementVM.Abonnement.criteresRechercheAbo.listeFiltres?.Count > 0)
                {
                    // Takes the values of the first filter with this name. When no such filter
                    // exists, the criterion is set to null.
                    var filtre = abonnementVM.Abonnement.criteresRechercheAbo.listeFiltres.FirstOrDefault(x => x.nomFiltre == "niveauExperience");
                    search.SearchParameters.criteres.niveauExperience = filtre?.valeurs;
                }
                
                //La mobilité
                if (abonnementVM.Abonnement.criteresRechercheAbo.listeFiltres?.Count > 0)
                {
                    var filtre = abonnementVM.Abonnement.criteresRechercheAbo.listeFiltres.FirstOrDefault(x => x.nomFiltre == "niveauMobilite");
                    search.SearchParameters.criteres.niveauMobilite = filtre?.valeurs;
                }

                //Mis à jour depuis
                if (abonnementVM.Abonnement.criteresRechercheAbo.listeFiltres?.Count > 0)
                {
                    var filtre = abonnementVM.Abonnement.criteresRechercheAbo.listeFiltres.FirstOrDefault(x => x.nomFiltre == "profilMisAJourDepuis");
                    // Only the first value is read and parsed as an integer, so ["30", "60"] gives
                    // 30. A missing filter or an empty list gives 0. A non-numeric value makes
                    // int.Parse throw, and the outer catch then stops the navigation.
                    search.SearchParameters.criteres.profilMisAJourDepuis = filtre?.valeurs?.Count > 0 ?  int.Parse(filtre.valeurs[0]) : 0;
                }

                //Disponibilité
                if (abonnementVM.Abonnement.criteresRechercheAbo.listeFiltres?.Count > 0)
                {
                    var filtre = abonnementVM.Abonnement.criteresRechercheAbo.listeFiltres.FirstOrDefault(x => x.nomFiltre == "disponibilite");
                    // Whenever the subscription has any filter, a "disponibilite" filter is added.
                    // Its valeurs are null when the subscription has no filter of that name.
                    search.SearchParameters.filtres.Add(new Filtre() {nomFiltre = "disponibilite", valeurs = filtre?.valeurs});
                }
                

                //Formations
                if (abonnementVM.Abonnement.criteresRechercheAbo.listeFormations?.Count > 0)
                {
                    // A null idDomaineFormation gives a null formacode. The level is copied
                    // unchanged.
                    search.SearchParameters.criteres.formations = abonnementVM.Abonnement.criteresRechercheAbo.listeFormations
                        .Select(x => new FormationRapprochement
                        {
                            formacode = x.idDomaineFormation?.ToString(),
                            niveauFormation = x.codeNiveau
                        })
                        .ToList();
                }

                //Langues
                if (abonnementVM.Abonnement.criteresRechercheAbo.listeLangues?.Count > 0)
                {
                    // The language level is turned into a string, and a null level stays null.
                    search.SearchParameters.criteres.langues = abonnementVM.Abonnement.criteresRechercheAbo.listeLangues
                        .Select(x => new LangueRapprochement
                        {
                            codeLangue = x.codeLangue,
                            niveauLangue = x.codeNiveau?.ToString()
                        })
                        .ToList();
                }

                //Permis de conduire
                if (abonnementVM.Abonnement.criteresRechercheAbo.listePermis?.Count > 0)
                {
                    // Only the licence codes are sent.
                    search.SearchParameters.criteres.permis = abonnementVM.Abonnement.criteresRechercheAbo.listePermis
                        .Select(x => x.code)
                        .ToList();
                }

                //Type de recherche
                if (!string.IsNullOrWhiteSpace(abonnementVM.Abonnement.criteresRechercheAbo.idTypeContrat) && nomenclatures?.listeTypesContrat?.Count>0)
                    search.SearchParameters.criteres.typeContrat = nomenclatures.listeTypesContrat.FirstOrDefault(x=>x.code == abonnementVM.Abonnement.criteresRechercheAbo.idTypeContrat)?.codeHugo;
                
                // The contract duration is copied as it is, null included.
                search.SearchParameters.criteres.dureeContrat = abonnementVM.Abonnement.criteresRechercheAbo.dureeContrat;
                // A null weekly duration leaves the criterion untouched. Zero becomes null, and
                // any other value becomes its text, so 35 gives "35".
                if (abonnementVM.Abonnement.criteresRechercheAbo.dureeHebdomadaire != null)
                    search.SearchParameters.criteres.dureeHebdomadaire = abonnementVM.Abonnement.criteresRechercheAbo.dureeHebdomadaire == 0 ? null : abonnementVM.Abonnement.criteresRechercheAbo.dureeHebdomadaire.ToString();
                
                //execution de la recherche nombre de résultats retournés testés
                await search.Count();
                //Envoi des données
                var navigationparams = new NavigationParameters
                                           {{"AbonnementViewModel", abonnementVM}, {"SearchServiceExecutor", search}};

                // The result page receives the subscription and the executor on which Count has
                // already run.
                await _navigationService.NavigateAsync("SearchResultPage", navigationparams);
            }
            catch (Exception e)
            {
                // A failure anywhere in building, counting or navigating ends here, and nothing is
                // shown to the user.
                UtilitiesServicesLocator.LogService.Logger.Error(e, "ouverture d'un abonnement");
            }
        }
        

        /// <summary>
        /// True only after LoadAbonnements has received at least one subscription. A disconnection
        /// sets it back to false.
        /// </summary>
        private bool _hasAbonnement;
        public bool HasAbonnement 
        {
            get => _hasAbonnement;
            set => SetProperty(ref _hasAbonnement, value);
        }
 
        /// <summary>
        /// True when the user is connected with credentials or has at least one history entry. It
        /// is recomputed on load, on deletion, on connection and on disconnection.
        /// </summary>
        private bool _hasHistoryOrConnected;
        public bool HasHistoryOrConnected 
        {
            get => _hasHistoryOrConnected;
            set => SetProperty(ref _hasHistoryOrConnected, value);
        }

        /// <summary>
        /// Shows the bar that offers to undo the last history deletion.
        /// </summary>
        private bool _bottomCancelableActionBarVisible;

        //Annulation de la suppression du dernier historique
        private SearchHistoryViewModel _historiqueLastHope;
        //Place de l'historique supprimé dans la liste, pour l'y remettre
        private int _historiqueLastHopeIndex;
        
        public bool BottomCancelableActionBarVisible
        {
            get => _bottomCancelableActionBarVisible;
            set => SetProperty(ref _bottomCancelableActionBarVisible, value);
        }

        #endregion

        #region Commands

        private DelegateCommand _connect;
        /// <summary>
        /// Each command is created on first access and then reused.
        /// </summary>
        public DelegateCommand ConnectCommand => _connect?? (_connect = new DelegateCommand(ExecuteConnectCommand));

        private DelegateCommand<SearchHistoryViewModel> _removeHistorique;
        public DelegateCommand<SearchHistoryViewModel> RemoveHistoriqueCommand => _removeHistorique ?? (_removeHistorique = new DelegateCommand<SearchHistoryViewModel>(ExecuteRemoveHistoriqueCommand));

        /// <summary>
        /// Records the entry and its position before removing it, so that
        /// ExecuteCancellDeleteHistory can reinsert it. The save uses LINQ Reverse, which yields a
        /// reversed sequence without reordering the displayed collection, so storage keeps the
        /// reverse of the display order.
        /// </summary>
        [SafeCommand]
        private void ExecuteRemoveHistoriqueCommand(SearchHistoryViewModel arg)
        {
            try
            {
                //On affiche le bandeau d'information
                BottomCancelableActionBarVisible = true;
                //On récupère la dernier valeur approximative
                _historiqueLastHope = arg;
                // The index must be read before Remove, because afterwards the entry is no longer
                // in the list.
                _historiqueLastHopeIndex = Historiques.IndexOf(arg);
                //On supprime la recherche
                Historiques.Remove(arg);
                //On sauvegarde la nouvelle liste
                _storageService.SaveObject("Historiques", Historiques.Reverse());

                //on teste pour savoir si les valeurs ont bougé
                if (Historiques.Count < 1)
                {
                    // The flags only change when the last entry has gone. Deleting entries from a
                    // longer list leaves them as they are.
                    HasHistory = false;
                    // The list is empty at this point, so this comes down to whether the user is
                    // connected with credentials.
                    HasHistoryOrConnected = _connectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials || Historiques?.Count>0;
                }
                // Runs without being awaited, so the command returns while the undo bar is still
                // visible.
                StartCountdownHistoriqueDeletion();
            }
            catch (Exception e)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur de suppression de l'historique");
            }
        }

        //Au bout de 3 secondes on écrase le tampon de la dernière suppression
        //Et on cache le bandeau, sauf si une autre suppression a eu lieu entre temps
        async void StartCountdownHistoriqueDeletion()
        {
            // Captures the entry being undone, waits three seconds, and hides the bar only if no
            // later deletion or cancel has replaced that entry. For example, deleting A at 0 s and
            // B at 1 s makes the first countdown stop at 3 s, because B has replaced A, and the
            // second one hide the bar at 4 s.
            try
            {
                var historique = _historiqueLastHope;
                await Task.Delay(3000);
                // Compares references. A newer deletion, or a cancel that set the field to null,
                // makes this countdown do nothing.
                if (_historiqueLastHope != historique) return;
                //On masque le bandeau d'info
                BottomCancelableActionBarVisible = false;
                //On supprime le tampon d'annulationpour ne pas alourdir la mémoire
                _historiqueLastHope = null;
            }
            catch (Exception ){}
        }
        
        private DelegateCommand _cancellDeleteHistory;
        public DelegateCommand CancellDeleteHistoryCommand => _cancellDeleteHistory ?? (_cancellDeleteHistory = new DelegateCommand(ExecuteCancellDeleteHistory));
        
        /// <summary>
        /// Copies the displayed list, reinserts the entry at its old index, reverses the copy into
        /// storage order and saves it. The list is then reloaded from storage rather than edited in
        /// place.
        /// </summary>
        [SafeCommand]
        private void ExecuteCancellDeleteHistory()
        {
            //on vérifie qu'on a bien supprimé un historique juste avant
            if (_historiqueLastHope == null) return;
            //On crée une nouvelle liste dans lequel on remet la valeur supprimée à sa place
            var historiques = new System.Collections.Generic.List<SearchHistoryViewModel>();
            // Copies into a separate list so that the in-place List.Reverse below does not reorder
            // the displayed collection.
            historiques.AddRange(Historiques);
            historiques.Insert(_historiqueLastHopeIndex, _historiqueLastHope);
            //On trie par ordre antichrnologique
            historiques.Reverse();
            //On sauvegarde
            _storageService.SaveObject("Historiques", historiques);
            //On recharge la liste
            LoadHistory();
        
            //Masquage visuel des éléments pour annuler la suppression
            BottomCancelableActionBarVisible = false;
            // After this reset a second cancel does nothing. Any pending countdown sees a
            // different value and returns without touching the bar.
            _historiqueLastHope = null;
        }

        #endregion

        #region Avertissement utilisateur

        /// <summary>
        /// Only DisplayAbonnementRemovedMessage sets this, and it only ever sets it to true.
        /// </summary>
        private bool _bottomWarningMessageIsVisible;
        public bool BottomWarningMessageIsVisible
        {
            get => _bottomWarningMessageIsVisible;
            set => SetProperty(ref _bottomWarningMessageIsVisible, value);
        }

        public async  void DisplayAbonnementRemovedMessage()
        {
            BottomWarningMessageIsVisible = true;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Kept in display order, which is the reverse of the order saved under "Historiques". It
        /// stays null until LoadHistory finds entries.
        /// </summary>
        private ObservableCollection<SearchHistoryViewModel> _historiques;
        public ObservableCollection<SearchHistoryViewModel> Historiques
        {
            get => _historiques;
            set => SetProperty(ref _historiques, value);
        }

        /// <summary>
        /// Sorted newest first by creation date. A new collection is built on every successful
        /// load.
        /// </summary>
        private ObservableCollection<AbonnementViewModel> _abonnement;
        public ObservableCollection<AbonnementViewModel> Abonnements
        {
        
            get => _abonnement;
            set => SetProperty(ref _abonnement, value);
        }
        
        #endregion

        private INavigationService _navigationService;
        private IConnectionService _connectionService;
        private IAuthenticateUserService _authenticateUserService;
        private IBusyIndicatorService _busyIndicatorService;
        private IStorageService _storageService;

        /// <summary>
        /// Subscribes to the authentication service's connect and disconnect events. Every other
        /// service comes from the static locators.
        /// </summary>
        public RechercheTabViewModel(INavigationService navigationService, IAuthenticateUserService authenticateUserService )
        {
            _navigationService = navigationService;
            _connectionService = NetworkServiceLocator.ConnectionService;
            _authenticateUserService = authenticateUserService;
            _authenticateUserService.OnConnectionSucceeded += _connectionService_OnConnectionSucceeded;
            _authenticateUserService.OnDisconnected += _connectionService_OnDisconnected;
            _busyIndicatorService = UtilitiesServicesLocator.BusyIndicatorService;
            _storageService = UtilitiesServicesLocator.StorageService;
            // Historiques has not been loaded yet, so here the flag reflects only whether the user
            // is connected with credentials.
            HasHistoryOrConnected = _connectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials || Historiques?.Count>0;
        }

        #region property display

        /// <summary>
        /// Shown for 2.5 seconds by DisplaySnackBarMessage.
        /// </summary>
        private bool _displaySnackBar;
        public bool DisplaySnackBar
        {
            get => _displaySnackBar;
            set => SetProperty(ref _displaySnackBar, value);
        }

        private string _snackBarMessage;
        public string SnackBarMessage
        {
            get => _snackBarMessage;
            set => SetProperty(ref _snackBarMessage, value);
        }

        /// <summary>
        /// Shows the message, waits 2.5 seconds, then hides the bar and clears the text.
        /// </summary>
        public async void DisplaySnackBarMessage(String message)
        {
            try
            {
                SnackBarMessage = message;
                DisplaySnackBar = true;
                await Task.Delay(2500);
                DisplaySnackBar = false;
                SnackBarMessage = String.Empty;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur d'affichage de la SnackBar");
            }
        }
        #endregion
        #region Methodes

        /// <summary>
        /// Only a credential connection triggers a fetch. When the fetch returns nothing,
        /// HasAbonnement becomes false but the previous Abonnements collection is kept. Errors are
        /// logged as warnings and leave the state unchanged.
        /// </summary>
        private async Task LoadAbonnements()
        {
            try
            {
                if (_connectionService.OAuth2TokenStore.OAuthConnectionType == OAuthConnectionType.UserCredentials)
                {
                    var cancelationSource = new CancellationTokenSource();
                    var abonnements = await EX032_RestitutionPFCEM.GetAbonnements(cancelationSource.Token, true);
                    if (abonnements?.Count > 0)
                    {
                        // Newest subscriptions come first, ordered by
                        // infosAbonnement.dateCreation.
                        abonnements = abonnements.OrderByDescending(abonnement => abonnement.infosAbonnement.dateCreation)
                                                 .ToList();

                        // Replacing the whole collection, rather than clearing it, raises a single
                        // property change for the bound list.
                        Abonnements = new ObservableCollection<AbonnementViewModel>();
                        foreach (var abonnement in abonnements)
                        {
                            Abonnements.Add(new AbonnementViewModel(abonnement));
                        }

                        HasAbonnement = true;
                        HasHistoryOrConnected = true;
                    }
                    else
                    {
                        HasAbonnement = false;
                    }
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Chargement des abonnements");
            }
        }
        /// <summary>
        /// Contains no await, so it finishes before the returned task is handed back. The stored
        /// list is reversed in place into display order. An empty or missing list only clears
        /// HasHistory and leaves Historiques as it was, while a read error sets Historiques to
        /// null.
        /// </summary>
        private async Task LoadHistory()
        {
            try
            {
                var historiques = _storageService.GetObject<System.Collections.Generic.List<SearchHistoryViewModel>>("Historiques");
                if (historiques?.Count > 0)
                {
                    historiques.Reverse();
                    HasHistory = true;
                    Historiques = new ObservableCollection<SearchHistoryViewModel>();
                    foreach (var historique in historiques)
                    {
                        Historiques.Add(historique);
                    }
                    HasHistoryOrConnected = true;
                }
                else
                {
                    HasHistory = false;
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur récupération historique");
                Historiques = null;
            }
        }

        /// <summary>
        /// After a disconnection, only a non-empty history keeps the tab content visible. The
        /// subscriptions are hidden.
        /// </summary>
        private void _connectionService_OnDisconnected()
        {
            HasHistoryOrConnected = Historiques?.Count > 0;
            HasAbonnement = false;
        }

        /// <summary>
        /// The subscriptions are loaded without waiting, and LoadAbonnements catches its own
        /// errors.
        /// </summary>
        private void _connectionService_OnConnectionSucceeded()
        {
            HasHistoryOrConnected = true;

            LoadAbonnements();
        }

        /// <summary>
        /// Errors from the connection flow are logged. Success is handled by the
        /// OnConnectionSucceeded event.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteConnectCommand()
        {
            try
            {
                await _authenticateUserService.ConnectAndCheckCertified();
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur de connection");
            }
        }

        /// <summary>
        /// Set by NavigateToAbonnement for the length of the busy dialog, so that a refresh cannot
        /// replace the lists during the navigation.
        /// </summary>
        public bool BlockRefresh;
        /// <summary>
        /// Loads the subscriptions before the history, with DisplaySmallRefresh true for both
        /// steps. GotoAbonnement waits for that flag to clear before it reads Abonnements.
        /// </summary>
        [TagCommander(Parameters = new []{"Name=Accueil_recherches", "eventType=screen"})]
        public async Task RefreshLists()
        {
            if(BlockRefresh)return;
            DisplaySmallRefresh = true;
            await LoadAbonnements();
            await LoadHistory();
            DisplaySmallRefresh = false;
        }
        #endregion
    }
}
