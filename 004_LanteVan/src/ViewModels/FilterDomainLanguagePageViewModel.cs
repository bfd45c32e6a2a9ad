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
    /// Choix de la langue parmi la nomenclature, ou "Indifférent"
    /// </summary>
    public class FilterDomainLanguagePageViewModel : ViewModelBase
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

        private ObservableCollection<CodeLibelleLibelleLongFragRecruteur> _searchResults;
        public ObservableCollection<CodeLibelleLibelleLongFragRecruteur> SearchResults
        {
            get => _searchResults;
            set => SetProperty(ref _searchResults, value);
        }

        private CodeLibelleLibelleLongFragRecruteur _selectedItem;
        public CodeLibelleLibelleLongFragRecruteur SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        private List<CodeLibelleLibelleLongFragRecruteur> _langues = new List<CodeLibelleLibelleLongFragRecruteur>();

        private DelegateCommand<TextChangedEventArgs> _textChangedCommand;
        public DelegateCommand<TextChangedEventArgs> TextChangedCommand => _textChangedCommand ?? (_textChangedCommand = new DelegateCommand<TextChangedEventArgs>(args => Filtrer(args?.NewTextValue ?? SearchEntryText)));

        private DelegateCommand _clearTextCommand;
        public DelegateCommand ClearTextCommand => _clearTextCommand ?? (_clearTextCommand = new DelegateCommand(() => SearchEntryText = string.Empty));

        //Sans élément (ligne "Indifférent"), aucune langue n'est retenue
        private DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs> _itemTappedCommand;
        public DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs> ItemTappedCommand => _itemTappedCommand ?? (_itemTappedCommand = new DelegateCommand<Syncfusion.ListView.XForms.ItemTappedEventArgs>(ExecuteItemTappedCommand));

        public FilterDomainLanguagePageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Charger();
        }

        private async void Charger()
        {
            try
            {
                _langues = (await ReferentielsService.GetEX018NOMENCLATURE())?.listeLangues?.OrderBy(x => x.libelle).ToList() ?? new List<CodeLibelleLibelleLongFragRecruteur>();
                Filtrer(SearchEntryText);
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Chargement des langues");
            }
        }

        private void Filtrer(string texte)
        {
            SearchResults = new ObservableCollection<CodeLibelleLibelleLongFragRecruteur>(_langues.Where(x => string.IsNullOrWhiteSpace(texte)
                || CultureInfo.InvariantCulture.CompareInfo.IndexOf(x.libelle ?? "", texte.Trim(), CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0));
            HasResults = SearchResults.Count > 0;
        }

        [SafeCommandAsync]
        private async void ExecuteItemTappedCommand(Syncfusion.ListView.XForms.ItemTappedEventArgs args)
        {
            await NavigationService.GoBackAsync(new NavigationParameters { { "FilterDomainLanguagePageViewModel", args?.ItemData as CodeLibelleLibelleLongFragRecruteur } });
        }
    }
}
