/*
 * Place picker that combines a live search with a stored history of recent choices. The
 * constructor reads the history from storage. Each text change cancels the previous search,
 * queries the multi-place service and turns every result with a recognised typeLieu into a
 * category-labelled item. ChoosePlace is the single exit for tapped results, history picks and
 * "Indifférent". It moves a non-null choice to the front of the stored history, capped at
 * TailleHistorique entries, then goes back with the choice under "FilterPlacePageViewModel". The
 * shared CancellationTokenSource lets only the newest search replace the results.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using LanteVan.Pages.FilterPlace;
using Network.Facades.EX018;
using Prism.Commands;
using Prism.Navigation;
using Utilities.AOP.SafeCommand;
using Utilities.Services;
using Xamarin.Forms;

namespace LanteVan.ViewModels
{
    /// <summary>
    /// Choix du lieu de la recherche : communes, départements, régions, pays, continents, ou "Indifférent"
    /// </summary>
    public class FilterPlacePageViewModel : ViewModelBase
    {
        //Clé de stockage des derniers lieux choisis
        private const string HistoriqueLieux = "HistoriqueLieux";
        /// <summary>
        /// Cap on the saved history: after a choice only the first 5 entries, newest first, are
        /// kept.
        /// </summary>
        private const int TailleHistorique = 5;

        private string _searchEntryText;
        public string SearchEntryText
        {
            get => _searchEntryText;
            set
            {
                SetProperty(ref _searchEntryText, value);
                TextNotEmpty = !string.IsNullOrEmpty(value);
            }
        }

        private bool _textNotEmpty;
        public bool TextNotEmpty
        {
            get => _textNotEmpty;
            set => SetProperty(ref _textNotEmpty, value);
        }

        /// <summary>
        /// True only when a non-empty search produced no usable place; empty text resets it to
        /// false.
        /// </summary>
        private bool _hasNoResults;
        public bool HasNoResults
        {
            get => _hasNoResults;
            set => SetProperty(ref _hasNoResults, value);
        }

        private ObservableCollection<LocalisationResultItem> _searchResults;
        public ObservableCollection<LocalisationResultItem> SearchResults
        {
            get => _searchResults;
            set => SetProperty(ref _searchResults, value);
        }

        private List<LocalisationResultItem> _historySearchedLocation;
        public List<LocalisationResultItem> HistorySearchedLocation
        {
            get => _historySearchedLocation;
            set => SetProperty(ref _historySearchedLocation, value);
        }

        private LocalisationResultItem _selectedHistory;
        public LocalisationResultItem SelectedHistory
        {
            get => _selectedHistory;
            set
            {
                // SetProperty returns false when the same item is set again, so it does not
                // navigate twice. Setting null does nothing.
                if (SetProperty(ref _selectedHistory, value) && value != null)
                    ChoosePlace(value);
            }
        }

        /// <summary>
        /// Belongs to the newest search and is replaced on every text change.
        /// </summary>
        private CancellationTokenSource _cancellation;

        private DelegateCommand<TextChangedEventArgs> _textChangedCommand;
        public DelegateCommand<TextChangedEventArgs> TextChangedCommand => _textChangedCommand ?? (_textChangedCommand = new DelegateCommand<TextChangedEventArgs>(ExecuteTextChangedCommand));

        private DelegateCommand _clearTextCommand;
        public DelegateCommand ClearTextCommand => _clearTextCommand ?? (_clearTextCommand = new DelegateCommand(() => SearchEntryText = string.Empty));

        private DelegateCommand _indifferentSelected;
        /// <summary>
        /// Null stands for "Indifférent" and is not added to the history.
        /// </summary>
        public DelegateCommand IndifferentSelected => _indifferentSelected ?? (_indifferentSelected = new DelegateCommand(() => ChoosePlace(null)));

        private DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs> _itemTappedCommand;
        /// <summary>
        /// A tapped item that is not a LocalisationResultItem becomes null, which is treated as
        /// "Indifférent".
        /// </summary>
        public DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs> ItemTappedCommand => _itemTappedCommand ?? (_itemTappedCommand = new DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs>(args => ChoosePlace(args?.ItemData as LocalisationResultItem)));

        public FilterPlacePageViewModel(INavigationService navigationService) : base(navigationService)
        {
            // Storage may hold nothing under the key; falling back to an empty list keeps the
            // Where in ChoosePlace valid.
            HistorySearchedLocation = UtilitiesServicesLocator.StorageService.GetObject<List<LocalisationResultItem>>(HistoriqueLieux) ?? new List<LocalisationResultItem>();
        }

        [SafeCommandAsync]
        private async void ExecuteTextChangedCommand(TextChangedEventArgs args)
        {
            // Trimmed, so "  " becomes "" and takes the no-search path.
            var texte = (args?.NewTextValue ?? SearchEntryText)?.Trim();
            // Cancels the previous request before this one starts; that request still holds its
            // own token, which now reports cancellation.
            _cancellation?.Cancel();
            _cancellation = new CancellationTokenSource();
            var token = _cancellation.Token;
            try
            {
                var resultats = new List<LocalisationResultItem>();
                // Empty text skips the service and clears the results.
                if (!string.IsNullOrEmpty(texte))
                {
                    var lieux = await EX018_Nomenclature.GetRechercheMultilieux(texte, token) ?? new List<Lieu>();
                    // A newer keystroke cancelled this search while it was awaiting. Returning
                    // here stops stale results from overwriting the newer ones.
                    if (token.IsCancellationRequested) return;
                    foreach (var lieu in lieux)
                    {
                        // Enum.TryParse is case-sensitive here, and a typeLieu that parses to no
                        // enum name drops that place without notice.
                        if (!Enum.TryParse(lieu.typeLieu, out EnumTypeLocalisation type)) continue;
                        resultats.Add(new LocalisationResultItem { Category = Categorie(type), CategoryEnum = type, Value = lieu.libelle, Lieu = lieu });
                    }
                }
                SearchResults = new ObservableCollection<LocalisationResultItem>(resultats);
                HasNoResults = !string.IsNullOrEmpty(texte) && resultats.Count == 0;
            }
            catch (Exception ex)
            {
                // Any exception thrown by the service, including one raised for a cancelled
                // request, is logged here.
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Recherche de lieux");
            }
        }

        /// <summary>
        /// Every value other than the four listed maps to "Continents".
        /// </summary>
        private static string Categorie(EnumTypeLocalisation type)
        {
            switch (type)
            {
                case EnumTypeLocalisation.COMMUNE: return "Communes";
                case EnumTypeLocalisation.DEPARTEMENT: return "Départements";
                case EnumTypeLocalisation.REGION: return "Régions";
                case EnumTypeLocalisation.PAYS: return "Pays";
                default: return "Continents";
            }
        }

        //Rend le lieu choisi au formulaire (null pour "Indifférent") et le garde en tête de l'historique
        private async void ChoosePlace(LocalisationResultItem lieu)
        {
            try
            {
                if (lieu != null)
                {
                    // Removes any entry with the same category and code, then puts the choice
                    // first. History [A,B,C,D,E] with C chosen saves [C,A,B,D,E]; a new place F
                    // saves [F,A,B,C,D].
                    var historique = HistorySearchedLocation.Where(x => !(x.CategoryEnum == lieu.CategoryEnum && x.Lieu?.code == lieu.Lieu?.code)).ToList();
                    historique.Insert(0, lieu);
                    UtilitiesServicesLocator.StorageService.SaveObject(HistoriqueLieux, historique.Take(TailleHistorique).ToList());
                }
                // The literal key equals the class name, the same convention the nomenclature
                // pickers follow with GetType().Name.
                await NavigationService.GoBackAsync(new NavigationParameters { { "FilterPlacePageViewModel", lieu } });
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Choix du lieu");
            }
        }
    }
}
