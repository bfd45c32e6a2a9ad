/*
 * Backs the profile search form and turns it into a search request. The constructor starts loading
 * the reference lists into `_chargement`. `OnNavigatedTo` awaits that task before it applies what
 * a sub-page or a history entry sends back. The option lists and the private code lists are filled
 * in the same order. `BuildSearchParameters` uses that order to turn ticked options into codes.
 * `LaunchSearchCommand` counts the results, appends the search to the stored history, sends tags
 * and then opens the result page with the executor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LanteVan.Pages.Acceuil.OngletRecherche;
using LanteVan.Pages.FilterJob;
using LanteVan.Pages.FilterPlace;
using LanteVan.Services;
using LanteVan.ViewModels;
using Network.Facades.EX018;
using Network.Facades.EX032.Models;
using Newtonsoft.Json.Linq;
using Prism.Commands;
using Prism.Navigation;
using Utilities.AOP.SafeCommand;
using Utilities.Components;
using Utilities.Services;

namespace LanteVan.Views.SearchQueryPage
{
    /// <summary>
    /// Formulaire de recherche de profils : métier, compétences et mots-clés, lieu, formations, langues et options
    /// </summary>
    public class SearchParametersPageViewModel : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// Holds METIER, COMPETENCE and MOTCLE tags in one collection. `OnNavigatedTo` keeps at
        /// most one METIER tag. `BuildSearchParameters` splits the tags back apart by
        /// `EnumTypeObject`.
        /// </summary>
        public ObservableCollection<CartoucheFermable> TagsMotsClefMetierCompetence { get; } = new ObservableCollection<CartoucheFermable>();

        private LocalisationResultItem _localisationResultItem;
        public LocalisationResultItem LocalisationResultItem
        {
            get => _localisationResultItem;
            set => SetProperty(ref _localisationResultItem, value);
        }

        /// <summary>
        /// Built in `ChargerReferentiels` in the same order as `_codesExperience`, so entry i
        /// stands for code i. Reordering either list breaks the mapping that `Codes` does by
        /// position.
        /// </summary>
        private List<TitleObject> _experienceJobOption = new List<TitleObject>();
        public List<TitleObject> ExperienceJobOption
        {
            get => _experienceJobOption;
            set => SetProperty(ref _experienceJobOption, value);
        }

        private List<TitleObject> _mobilitiesOption = new List<TitleObject>();
        public List<TitleObject> MobilitiesOption
        {
            get => _mobilitiesOption;
            set => SetProperty(ref _mobilitiesOption, value);
        }

        private List<TitleObject> _disponibiliteOptions = new List<TitleObject>();
        public List<TitleObject> DisponibiliteOptions
        {
            get => _disponibiliteOptions;
            set => SetProperty(ref _disponibiliteOptions, value);
        }

        /// <summary>
        /// Entry 0 is a local "Indifférent" item with no code, and it is chosen after loading. It
        /// stays null if loading failed.
        /// </summary>
        private List<CodeLibelle> _profilMisAjourDepuisOptions;
        public List<CodeLibelle> ProfilMisAjourDepuisOptions
        {
            get => _profilMisAjourDepuisOptions;
            set => SetProperty(ref _profilMisAjourDepuisOptions, value);
        }

        private CodeLibelle _selectedProfilMisAjourDepuis;
        public CodeLibelle SelectedProfilMisAjourDepuis
        {
            get => _selectedProfilMisAjourDepuis;
            set => SetProperty(ref _selectedProfilMisAjourDepuis, value);
        }

        //Formations : ContainedObject = [niveau, domaine] ; langues : ContainedObject = [langue, niveau]
        public ObservableCollection<CartoucheFermable> Formations { get; } = new ObservableCollection<CartoucheFermable>();
        public ObservableCollection<CartoucheFermable> Languages { get; } = new ObservableCollection<CartoucheFermable>();

        //Permis : ContainedObject = CodeLibelle du permis
        public ObservableCollection<CartoucheFermable> DriversLicences { get; } = new ObservableCollection<CartoucheFermable>();

        private List<CodeLibelle> _listPermis;
        public List<CodeLibelle> ListPermis
        {
            get => _listPermis;
            set => SetProperty(ref _listPermis, value);
        }

        private CodeLibelle _selectedPermis;
        public CodeLibelle SelectedPermis
        {
            get => _selectedPermis;
            set
            {
                // A cartouche is added only when the selection changes, is not null and its code
                // is not yet in `DriversLicences`. For example, picking a licence with code "B"
                // once adds one cartouche. Another instance with code "B" later is rejected by the
                // `All` check.
                if (SetProperty(ref _selectedPermis, value) && value != null && DriversLicences.All(x => (x.ContainedObject as CodeLibelle)?.code != value.code))
                    DriversLicences.Add(new CartoucheFermable { Text = value.libelle, ContainedObject = value });
            }
        }

        private List<Typescontrat> _listTypesContrat;
        public List<Typescontrat> ListTypesContrat
        {
            get => _listTypesContrat;
            set => SetProperty(ref _listTypesContrat, value);
        }

        //"Indifférent" tant qu'aucun type de contrat n'est choisi
        private Typescontrat _selectedTypeContrat = new Typescontrat { libelle = "Indifférent" };
        /// <summary>
        /// Before loading, this is the placeholder with no code. `ChargerReferentiels` puts this
        /// same instance first in `ListTypesContrat`, so the list holds the current selection.
        /// </summary>
        public Typescontrat SelectedTypeContrat
        {
            get => _selectedTypeContrat;
            set
            {
                // A null value falls back to the first contract type, which after loading is the
                // placeholder; before loading it stays null. The duration field's visibility is
                // recomputed on every set, even when `SetProperty` reports no change.
                SetProperty(ref _selectedTypeContrat, value ?? ListTypesContrat?.FirstOrDefault());
                IsLengthContratVisible = _selectedTypeContrat?.dureeDeterminee == true;
            }
        }

        private bool _isLengthContratVisible;
        public bool IsLengthContratVisible
        {
            get => _isLengthContratVisible;
            set => SetProperty(ref _isLengthContratVisible, value);
        }

        //Durée du contrat en mois
        private int _lengthContrat;
        /// <summary>
        /// Sent only when the chosen contract type has `dureeDeterminee` and this value is above 0.
        /// </summary>
        public int LengthContrat
        {
            get => _lengthContrat;
            set => SetProperty(ref _lengthContrat, value);
        }

        //0 : indifférent, 1 : temps plein, 2 : temps partiel
        public List<TitleObject> HoursWeekOptions { get; } = new List<TitleObject>
        {
            new TitleObject { Title = "Indifférent", IsSelected = true },
            new TitleObject { Title = "Temps plein" },
            new TitleObject { Title = "Temps partiel" },
        };

        /// <summary>
        /// Index into `HoursWeekOptions`. The setter leaves exactly the option at that index
        /// selected. A value outside 0..2 clears all three flags. `BuildSearchParameters` sends the
        /// index as text: 2 becomes "2", and 0 sends nothing.
        /// </summary>
        private int _hoursWeekSelectedOption;
        public int HoursWeekSelectedOption
        {
            get => _hoursWeekSelectedOption;
            set
            {
                SetProperty(ref _hoursWeekSelectedOption, value);
                for (int i = 0; i < HoursWeekOptions.Count; i++)
                    HoursWeekOptions[i].IsSelected = i == value;
            }
        }

        /// <summary>
        /// Set for the length of a launch so that a second tap is ignored.
        /// </summary>
        private bool _isSearching;
        public bool IsSearching
        {
            get => _isSearching;
            set => SetProperty(ref _isSearching, value);
        }

        #endregion

        #region Commands

        private DelegateCommand _openFilterJobCommand;
        /// <summary>
        /// Each sub-page sends its result back through `OnNavigatedTo` under a key that is handled
        /// there.
        /// </summary>
        public DelegateCommand OpenFilterJobCommand => _openFilterJobCommand ?? (_openFilterJobCommand = new DelegateCommand(() => NavigationService.NavigateAsync("FilterJobPage")));

        private DelegateCommand _openFilterPlaceCommand;
        public DelegateCommand OpenFilterPlaceCommand => _openFilterPlaceCommand ?? (_openFilterPlaceCommand = new DelegateCommand(() => NavigationService.NavigateAsync("FilterPlacePage")));

        private DelegateCommand _addFormationCommand;
        public DelegateCommand AddFormationCommand => _addFormationCommand ?? (_addFormationCommand = new DelegateCommand(() => NavigationService.NavigateAsync("FormationSelectionPage")));

        private DelegateCommand _addLanguageCommand;
        public DelegateCommand AddLanguageCommand => _addLanguageCommand ?? (_addLanguageCommand = new DelegateCommand(() => NavigationService.NavigateAsync("LanguageSelectionPage")));

        private DelegateCommand<TitleObject> _toggleOptionCommand;
        /// <summary>
        /// Multi-select: each tap flips one option of the experience, mobility or availability
        /// lists independently.
        /// </summary>
        public DelegateCommand<TitleObject> ToggleOptionCommand => _toggleOptionCommand ?? (_toggleOptionCommand = new DelegateCommand<TitleObject>(option => option.IsSelected = !option.IsSelected));

        private DelegateCommand<TitleObject> _selectHoursWeekCommand;
        /// <summary>
        /// `IndexOf` finds the tapped option, so the option must be an instance from
        /// `HoursWeekOptions`.
        /// </summary>
        public DelegateCommand<TitleObject> SelectHoursWeekCommand => _selectHoursWeekCommand ?? (_selectHoursWeekCommand = new DelegateCommand<TitleObject>(option => HoursWeekSelectedOption = HoursWeekOptions.IndexOf(option)));

        //Xamarin.Forms.Command : c'est le type attendu par ButtonWithWaitingDots
        private Xamarin.Forms.Command _launchSearchCommand;
        public Xamarin.Forms.Command LaunchSearchCommand => _launchSearchCommand ?? (_launchSearchCommand = new Xamarin.Forms.Command(ExecuteLaunchSearchCommand));

        #endregion

        /// <summary>
        /// The one loading task started by the constructor. `OnNavigatedTo` awaits it so that
        /// returned values and history entries meet populated option lists.
        /// </summary>
        private readonly Task _chargement;
        /// <summary>
        /// Kept as private copies so that `BuildSearchParameters` can zip them with the
        /// `TitleObject` lists built from the same sources.
        /// </summary>
        private List<CodeLibelle> _codesExperience = new List<CodeLibelle>();
        private List<CodeLibelleFlagRecruteur> _codesMobilite = new List<CodeLibelleFlagRecruteur>();
        private List<CodeLibelle> _codesDisponibilite = new List<CodeLibelle>();
        private string _nomFiltreDisponibilite;

        public SearchParametersPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "Rechercher des profils";
            // Not awaited here. `ChargerReferentiels` catches its own exceptions, so awaiting this
            // task later does not throw on a loading failure.
            _chargement = ChargerReferentiels();
        }

        //Options du formulaire tirées des référentiels
        private async Task ChargerReferentiels()
        {
            try
            {
                // Every assignment comes after both awaits. If either call throws, the warning is
                // logged and all lists keep their empty defaults, while
                // `ProfilMisAjourDepuisOptions`, `ListPermis` and `ListTypesContrat` stay null.
                var sdr = await ReferentielsService.GetEX032SDR();
                var nomenclatures = await ReferentielsService.GetEX018NOMENCLATURE();
                _codesExperience = sdr?.listeValeursFiltreDureeExperience ?? new List<CodeLibelle>();
                _codesDisponibilite = sdr?.listeValeursFiltreDisponibilite ?? new List<CodeLibelle>();
                _nomFiltreDisponibilite = sdr?.nomFiltreDisponibilite;
                _codesMobilite = nomenclatures?.listeTypesDeplacement ?? new List<CodeLibelleFlagRecruteur>();
                ExperienceJobOption = _codesExperience.Select(x => new TitleObject { Title = x.libelle }).ToList();
                DisponibiliteOptions = _codesDisponibilite.Select(x => new TitleObject { Title = x.libelle }).ToList();
                MobilitiesOption = _codesMobilite.Select(x => new TitleObject { Title = x.libelle }).ToList();
                // The placeholder without a code is put before the reference values. With two
                // reference values A and B, the list is [Indifférent, A, B], and index 0 is
                // selected on the next line.
                ProfilMisAjourDepuisOptions = new List<CodeLibelle> { new CodeLibelle { libelle = "Indifférent" } }.Concat(sdr?.listeValeursFiltreProfilMisAJourDepuis ?? new List<CodeLibelle>()).ToList();
                SelectedProfilMisAjourDepuis = ProfilMisAjourDepuisOptions[0];
                ListPermis = nomenclatures?.listePermis;
                // Prepends the current selection, which is the initial placeholder, so that the
                // picker shows it as the first choice.
                ListTypesContrat = new List<Typescontrat> { SelectedTypeContrat }.Concat(nomenclatures?.listeTypesContrat ?? new List<Typescontrat>()).ToList();
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Chargement des options de recherche");
            }
        }

        /// <summary>
        /// An `async void` handler, so every error is caught and logged here. Awaiting
        /// `_chargement` makes the first arrival wait for the reference lists. Later arrivals pass
        /// through, because the task has already completed.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            try
            {
                await _chargement;
                if (parameters.ContainsKey("FilterJobPageViewModel"))
                {
                    var tag = parameters.GetValue<CartoucheFermable>("FilterJobPageViewModel");
                    //Un seul métier par recherche
                    if (EnumTypeTagMetier.METIER.Equals(tag.EnumTypeObject))
                        foreach (var metier in TagsMotsClefMetierCompetence.Where(x => EnumTypeTagMetier.METIER.Equals(x.EnumTypeObject)).ToList())
                            TagsMotsClefMetierCompetence.Remove(metier);
                    // Skips a tag whose text and type are both already present. A METIER tag
                    // always ends up as the only METIER tag, since the earlier ones were removed
                    // just above.
                    if (!TagsMotsClefMetierCompetence.Any(x => x.Text == tag.Text && Equals(x.EnumTypeObject, tag.EnumTypeObject)))
                        TagsMotsClefMetierCompetence.Add(tag);
                }
                if (parameters.ContainsKey("FilterPlacePageViewModel"))
                    LocalisationResultItem = parameters.GetValue<LocalisationResultItem>("FilterPlacePageViewModel");
                // Formations and languages are appended without any duplicate check.
                if (parameters.ContainsKey("FormationSelectionPageViewModel"))
                    Formations.Add(parameters.GetValue<CartoucheFermable>("FormationSelectionPageViewModel"));
                if (parameters.ContainsKey("LanguageSelectionPageViewModel"))
                    Languages.Add(parameters.GetValue<CartoucheFermable>("LanguageSelectionPageViewModel"));
                if (parameters.ContainsKey("SearchHistoryViewModel"))
                    FromHistory(parameters.GetValue<SearchHistoryViewModel>("SearchHistoryViewModel"));
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Retour au formulaire de recherche");
            }
        }

        /// <summary>
        /// Remplit le formulaire avec une recherche de l'historique
        /// </summary>
        private void FromHistory(SearchHistoryViewModel historique)
        {
            // Adds to whatever the form already holds. Tags, formations, languages and licences
            // accumulate rather than replace the current values.
            foreach (var tag in historique.TagsMotsClefMetierCompetence ?? new List<CartoucheFermableTagMotClefCompetence>())
                TagsMotsClefMetierCompetence.Add(new CartoucheFermable { Text = tag.Text, EnumTypeObject = tag.EnumTypeObject });
            LocalisationResultItem = historique.LocalisationResultItem;
            // Matches options by `Title`. An option whose title is absent from the stored list, or
            // a stored list that is null, leaves that option unticked.
            Selectionner(ExperienceJobOption, historique.ExperienceJobOption);
            Selectionner(MobilitiesOption, historique.MobilitiesOption);
            Selectionner(DisponibiliteOptions, historique.DisponibiliteOptions);
            // Looks the entry up by code among the loaded options. If nothing matches, the current
            // selection is kept.
            SelectedProfilMisAjourDepuis = ProfilMisAjourDepuisOptions?.FirstOrDefault(x => x.code == historique.SelectedProfilMisAjourDepuis?.code) ?? SelectedProfilMisAjourDepuis;
            // Stored `ContainedObject` values may come back as a `JArray`. `Contenu` turns them
            // into the list that `BuildSearchParameters` reads by index.
            foreach (var formation in historique.Formations ?? new List<CartoucheFermableNonVariable>())
                Formations.Add(new CartoucheFermable { Text = formation.Text, ContainedObject = Contenu(formation.ContainedObject) });
            foreach (var langue in historique.Languages ?? new List<CartoucheFermableNonVariable>())
                Languages.Add(new CartoucheFermable { Text = langue.Text, ContainedObject = Contenu(langue.ContainedObject) });
            foreach (var permis in historique.DriverLicences ?? new List<CodeLibelle>())
                SelectedPermis = permis;
            // Restored by code among the loaded contract types. The setter also updates
            // `IsLengthContratVisible`.
            SelectedTypeContrat = ListTypesContrat?.FirstOrDefault(x => x.code == historique.TypeContract?.code) ?? SelectedTypeContrat;
            LengthContrat = historique.ContractDuration;
            // The setter re-syncs the `IsSelected` flags of `HoursWeekOptions`.
            HoursWeekSelectedOption = historique.HoursWeekSelectedOption;
        }

        /// <summary>
        /// Sets every option from the history list, so options absent from it are explicitly
        /// unticked. A stored entry counts only if it was itself selected.
        /// </summary>
        private static void Selectionner(List<TitleObject> options, List<TitleObject> selection)
        {
            foreach (var option in options)
                option.IsSelected = selection?.Any(x => x.IsSelected && x.Title == option.Title) == true;
        }

        //Relue du stockage, la liste [code, code] arrive en JArray
        private static List<CodeLibelleFlagRecruteur> Contenu(object contenu)
            => contenu as List<CodeLibelleFlagRecruteur> ?? (contenu as JArray)?.ToObject<List<CodeLibelleFlagRecruteur>>() ?? new List<CodeLibelleFlagRecruteur>();

        /// <summary>
        /// Critères de la recherche tirés du formulaire
        /// </summary>
        public SearchQueryParameters BuildSearchParameters()
        {
            // Fixed request settings: up to 25 results from position 0, sort 0 and a minimum score
            // of 60. The date is UTC, to the second, with no offset suffix.
            var parameters = new SearchQueryParameters
            {
                criteres = new Criteres { origineUtilisateur = "INTERNAUTE" },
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
                filtres = new List<Filtre>()
            };
            var criteres = parameters.criteres;

            // Only the first METIER tag is sent; there is at most one after `OnNavigatedTo`.
            criteres.tagMetier = TagsMotsClefMetierCompetence.FirstOrDefault(x => EnumTypeTagMetier.METIER.Equals(x.EnumTypeObject))?.Text;
            criteres.tagsCompetences.AddRange(TagsMotsClefMetierCompetence.Where(x => EnumTypeTagMetier.COMPETENCE.Equals(x.EnumTypeObject)).Select(x => x.Text));
            criteres.tagsMotsCles.AddRange(TagsMotsClefMetierCompetence.Where(x => EnumTypeTagMetier.MOTCLE.Equals(x.EnumTypeObject)).Select(x => x.Text));

            // The switch is on a nullable value. A null location, or a category not listed, leaves
            // every place field unset. PAYS and CONTINENT share `paysContinent`.
            switch (LocalisationResultItem?.CategoryEnum)
            {
                case EnumTypeLocalisation.COMMUNE:
                    criteres.commune = LocalisationResultItem.Lieu?.code;
                    break;
                case EnumTypeLocalisation.DEPARTEMENT:
                    criteres.departement = LocalisationResultItem.Lieu?.code;
                    break;
                case EnumTypeLocalisation.REGION:
                    criteres.region = LocalisationResultItem.Lieu?.code;
                    break;
                case EnumTypeLocalisation.PAYS:
                case EnumTypeLocalisation.CONTINENT:
                    criteres.paysContinent = LocalisationResultItem.Lieu?.code;
                    break;
            }

            // `Codes` pairs options and codes by position and stops at the shorter list. With
            // options [x, y, z] where only y is ticked and codes [c1, c2, c3], the result is
            // ["c2"].
            criteres.niveauExperience = Codes(ExperienceJobOption, _codesExperience.Select(x => x.code));
            criteres.niveauMobilite = Codes(MobilitiesOption, _codesMobilite.Select(x => x.code));
            // Availability goes out as a generic filter, not as a criterion. It is added only when
            // at least one option is ticked, and it is named by the reference list, with
            // "disponibilite" when that name is null.
            var disponibilites = Codes(DisponibiliteOptions, _codesDisponibilite.Select(x => x.code));
            if (disponibilites.Count > 0)
                parameters.filtres.Add(new Filtre { nomFiltre = _nomFiltreDisponibilite ?? "disponibilite", valeurs = disponibilites });
            // The placeholder has no code, so `TryParse` fails and 0 is sent. A code "30" is sent
            // as 30.
            criteres.profilMisAJourDepuis = int.TryParse(SelectedProfilMisAjourDepuis?.code, out var jours) ? jours : 0;

            // A formation's content is [niveau, domaine]: element 0 gives `niveauFormation` and
            // element 1 gives `formacode`. A missing element gives null rather than an exception.
            criteres.formations = Formations.Select(x => Contenu(x.ContainedObject))
                .Select(x => new FormationRapprochement { niveauFormation = x.ElementAtOrDefault(0)?.code, formacode = x.ElementAtOrDefault(1)?.code })
                .ToList();
            criteres.langues = Languages.Select(x => Contenu(x.ContainedObject))
                .Select(x => new LangueRapprochement { codeLangue = x.ElementAtOrDefault(0)?.code, niveauLangue = x.ElementAtOrDefault(1)?.code })
                .ToList();
            // Cartouches whose content is not a `CodeLibelle`, or whose code is null, are dropped.
            criteres.permis = DriversLicences.Select(x => (x.ContainedObject as CodeLibelle)?.code).Where(x => x != null).ToList();

            // Sends `codeHugo`, not `code`. The placeholder sends null.
            criteres.typeContrat = SelectedTypeContrat?.codeHugo;
            if (SelectedTypeContrat?.dureeDeterminee == true && LengthContrat > 0)
                criteres.dureeContrat = LengthContrat;
            criteres.dureeHebdomadaire = HoursWeekSelectedOption == 0 ? null : HoursWeekSelectedOption.ToString();
            return parameters;
        }

        //Codes des options cochées (les options suivent l'ordre des codes)
        private static List<string> Codes(List<TitleObject> options, IEnumerable<string> codes)
            => options.Zip(codes, (option, code) => option.IsSelected ? code : null).Where(x => x != null).ToList();

        /// <summary>
        /// Returns at once while a launch is running. The flag is set inside the try and cleared in
        /// the finally, so a failure does not leave the form locked.
        /// </summary>
        [SafeCommandAsync]
        private async void ExecuteLaunchSearchCommand()
        {
            if (IsSearching) return;
            try
            {
                IsSearching = true;
                var search = new SearchServiceExecutor { SearchParameters = BuildSearchParameters(), LibelleLieu = LocalisationResultItem?.Lieu?.libelle };
                // The count runs first. If it throws, no history entry is saved, no tag is sent,
                // there is no navigation, and only the error is logged.
                await search.Count();

                //Historique des recherches, du plus ancien au plus récent
                var storage = UtilitiesServicesLocator.StorageService;
                // Reads the whole stored list, appends the new search at the end and writes the
                // whole list back.
                var historiques = storage.GetObject<List<SearchHistoryViewModel>>("Historiques") ?? new List<SearchHistoryViewModel>();
                // The history entry is built from this view model's current state. It also outputs
                // a suffix that is appended to the `PageOfClick` tag below.
                historiques.Add(new SearchHistoryViewModel(this, out string stringTagCo));
                storage.SaveObject("Historiques", historiques);
                UtilitiesServicesLocator.TagCommanderService.SendTags(new[] { "Name=Formulaire_recherche::Lancer_recherche", "eventType=click", "typeClick=Navigation", "PageOfClick=Formulaire_recherche" + stringTagCo });

                // The result page receives the same executor, on which `Count` has already run.
                await NavigationService.NavigateAsync("SearchResultPage", new NavigationParameters { { "SearchServiceExecutor", search } });
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Lancement de la recherche");
            }
            finally
            {
                IsSearching = false;
            }
        }
    }
}
