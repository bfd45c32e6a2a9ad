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
    /// Choix du domaine de formation parmi la nomenclature, ou "Indifférent"
    /// </summary>
    public class FilterDomainFormationPageViewModel : ViewModelBase
    {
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

        private bool _hasResults = true;
        public bool HasResults
        {
            get => _hasResults;
            set => SetProperty(ref _hasResults, value);
        }

        private ObservableCollection<CodeLibelleFlagRecruteur> _searchResults;
        public ObservableCollection<CodeLibelleFlagRecruteur> SearchResults
        {
            get => _searchResults;
            set => SetProperty(ref _searchResults, value);
        }

        private CodeLibelleFlagRecruteur _selectedItem;
        public CodeLibelleFlagRecruteur SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        private List<CodeLibelleFlagRecruteur> _domaines = new List<CodeLibelleFlagRecruteur>();

        private DelegateCommand<TextChangedEventArgs> _textChangedCommand;
        public DelegateCommand<TextChangedEventArgs> TextChangedCommand => _textChangedCommand ?? (_textChangedCommand = new DelegateCommand<TextChangedEventArgs>(args => Filtrer(args?.NewTextValue ?? SearchEntryText)));

        private DelegateCommand _clearTextCommand;
        public DelegateCommand ClearTextCommand => _clearTextCommand ?? (_clearTextCommand = new DelegateCommand(() => SearchEntryText = string.Empty));

        //Sans élément (ligne "Indifférent"), aucun domaine n'est retenu
        private DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs> _itemTappedCommand;
        public DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs> ItemTappedCommand => _itemTappedCommand ?? (_itemTappedCommand = new DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs>(ExecuteItemTappedCommand));

        public FilterDomainFormationPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Charger();
        }

        private async void Charger()
        {
            try
            {
                _domaines = (await ReferentielsService.GetEX018NOMENCLATURE())?.listeDomainesFormation?.OrderBy(x => x.libelle).ToList() ?? new List<CodeLibelleFlagRecruteur>();
                Filtrer(SearchEntryText);
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Chargement des domaines de formation");
            }
        }

        private void Filtrer(string texte)
        {
            SearchResults = new ObservableCollection<CodeLibelleFlagRecruteur>(_domaines.Where(x => string.IsNullOrWhiteSpace(texte)
                || CultureInfo.InvariantCulture.CompareInfo.IndexOf(x.libelle ?? "", texte.Trim(), CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0));
            HasResults = SearchResults.Count > 0;
        }

        [SafeCommandAsync]
        private async void ExecuteItemTappedCommand(Syncfusion.ListView.XForms.ItemTappedEventArgs args)
        {
            await NavigationService.GoBackAsync(new NavigationParameters { { "FilterDomainFormationPageViewModel", args?.ItemData as CodeLibelleFlagRecruteur } });
        }
    }
}
