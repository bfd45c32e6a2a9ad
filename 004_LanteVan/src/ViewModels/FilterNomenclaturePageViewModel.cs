/*
 * Generic picker over one list of the nomenclature. The subclass supplies a selector for the list
 * and a log message, and the constructor starts Charger. Charger loads the nomenclature, sorts the
 * chosen list by libelle and applies whatever text is already typed. Filtrer rebuilds
 * SearchResults from that sorted list on every text change, matching regardless of case and
 * accents, and HasResults records whether anything matched. Tapping an item goes back with it
 * under the concrete view model's type name, the key the calling page reads. A tapped item that is
 * not a T is returned as null, the "Indifférent" choice.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using LanteVan.Services;
using Network.Facades.EX018;
using Prism.Commands;
using Prism.Navigation;
using Utilities.AOP.SafeCommand;
using Utilities.Services;
using Xamarin.Forms;

namespace LanteVan.ViewModels
{
    /// <summary>
    /// Choix d'un élément d'une liste de la nomenclature, filtrée par le texte saisi, ou "Indifférent" ;
    /// rendu à la page précédente sous le nom du view model
    /// </summary>
    public abstract class FilterNomenclaturePageViewModel<T> : ViewModelBase where T : CodeLibelleFlagRecruteur
    {
        private string _searchEntryText;
        public string SearchEntryText
        {
            get => _searchEntryText;
            set
            {
                SetProperty(ref _searchEntryText, value);
                // TextNotEmpty follows every assignment, including the empty string set by
                // ClearTextCommand.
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
        /// Starts true, before Charger has filtered anything.
        /// </summary>
        private bool _hasResults = true;
        public bool HasResults
        {
            get => _hasResults;
            set => SetProperty(ref _hasResults, value);
        }

        private ObservableCollection<T> _searchResults;
        public ObservableCollection<T> SearchResults
        {
            get => _searchResults;
            set => SetProperty(ref _searchResults, value);
        }

        private T _selectedItem;
        public T SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        /// <summary>
        /// Starts empty, so Filtrer works before a load finishes or when it fails.
        /// </summary>
        private List<T> _elements = new List<T>();
        private readonly Func<Nomenclatures, List<T>> _liste;
        private readonly string _libelleChargement;

        private DelegateCommand<TextChangedEventArgs> _textChangedCommand;
        /// <summary>
        /// Falls back to SearchEntryText when the event args or their new text are null.
        /// </summary>
        public DelegateCommand<TextChangedEventArgs> TextChangedCommand => _textChangedCommand ?? (_textChangedCommand = new DelegateCommand<TextChangedEventArgs>(args => Filtrer(args?.NewTextValue ?? SearchEntryText)));

        private DelegateCommand _clearTextCommand;
        public DelegateCommand ClearTextCommand => _clearTextCommand ?? (_clearTextCommand = new DelegateCommand(() => SearchEntryText = string.Empty));

        //Sans élément (ligne "Indifférent"), aucun élément n'est retenu
        private DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs> _itemTappedCommand;
        public DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs> ItemTappedCommand => _itemTappedCommand ?? (_itemTappedCommand = new DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs>(ExecuteItemTappedCommand));

        /// <summary>
        /// Charger is not awaited, so the list fills in after construction returns.
        /// </summary>
        protected FilterNomenclaturePageViewModel(INavigationService navigationService, Func<Nomenclatures, List<T>> liste, string libelleChargement) : base(navigationService)
        {
            _liste = liste;
            _libelleChargement = libelleChargement;
            Charger();
        }

        private async void Charger()
        {
            try
            {
                var nomenclatures = await ReferentielsService.GetEX018NOMENCLATURE();
                // A null nomenclature or a null list gives an empty list rather than null.
                _elements = (nomenclatures == null ? null : _liste(nomenclatures))?.OrderBy(x => x.libelle).ToList() ?? new List<T>();
                // Reapplies any text typed while the load was pending.
                Filtrer(SearchEntryText);
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, _libelleChargement);
            }
        }

        private void Filtrer(string texte)
        {
            // Blank text keeps every element. Otherwise the trimmed text must appear anywhere in
            // libelle, ignoring case and diacritics, so "fran" matches "Français". A null libelle
            // is compared as "" and never matches non-blank text.
            SearchResults = new ObservableCollection<T>(_elements.Where(x => string.IsNullOrWhiteSpace(texte)
                || CultureInfo.InvariantCulture.CompareInfo.IndexOf(x.libelle ?? "", texte.Trim(), CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0));
            HasResults = SearchResults.Count > 0;
        }

        [SafeCommandAsync]
        private async void ExecuteItemTappedCommand(Syncfusion.ListView.XForms.ItemTappedEventArgs args)
        {
            // The key is the runtime type name, such as "FilterDomainFormationPageViewModel",
            // which FormationSelectionPageViewModel reads back.
            await NavigationService.GoBackAsync(new NavigationParameters { { GetType().Name, args?.ItemData as T } });
        }
    }
}
