/*
 * Builds one language criterion from a language chosen on FilterDomainLanguagePage and an optional
 * level from ListLevelLanguage. Charger fills the levels from the nomenclature at construction.
 * OnNavigatedTo receives the language picker's result, and a null result resets the label to
 * "Choisir une langue". The add command requires a language. It returns a CartoucheFermable whose
 * text joins the labels present and whose object keeps the order [language, level], with null when
 * no level is set. Language items fit in that CodeLibelleFlagRecruteur list because the picker's
 * type constraint makes them derive from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanteVan.Services;
using Network.Facades.EX018;
using Prism.Commands;
using Prism.Navigation;
using Utilities.Services;

namespace LanteVan.ViewModels
{
    /// <summary>
    /// Ajout d'une langue au formulaire de recherche : langue et niveau
    /// </summary>
    public class LanguageSelectionPageViewModel : ViewModelBase
    {
        private List<CodeLibelleLibelleLongFragRecruteur> _listLevelLanguage;
        public List<CodeLibelleLibelleLongFragRecruteur> ListLevelLanguage
        {
            get => _listLevelLanguage;
            set => SetProperty(ref _listLevelLanguage, value);
        }

        private CodeLibelleLibelleLongFragRecruteur _selectedDesiredLanguageLevel;
        public CodeLibelleLibelleLongFragRecruteur SelectedDesiredLanguageLevel
        {
            get => _selectedDesiredLanguageLevel;
            set => SetProperty(ref _selectedDesiredLanguageLevel, value);
        }

        /// <summary>
        /// Prompt shown until a language is chosen, and restored when the picker returns null.
        /// </summary>
        private string _libelleSelectedDomain = "Choisir une langue";
        public string LibelleSelectedDomain
        {
            get => _libelleSelectedDomain;
            set => SetProperty(ref _libelleSelectedDomain, value);
        }

        /// <summary>
        /// Holds the chosen language itself; only its label is exposed for binding.
        /// </summary>
        private CodeLibelleLibelleLongFragRecruteur _selectedLanguage;

        private DelegateCommand _goToSelectDommainPageCommand;
        public DelegateCommand GoToSelectDommainPageCommand => _goToSelectDommainPageCommand ?? (_goToSelectDommainPageCommand = new DelegateCommand(() => NavigationService.NavigateAsync("FilterDomainLanguagePage")));

        private DelegateCommand _addSelectedLevelLanguageCommand;
        public DelegateCommand AddSelectedLevelLanguageCommand => _addSelectedLevelLanguageCommand ?? (_addSelectedLevelLanguageCommand = new DelegateCommand(ExecuteAddSelectedLevelLanguageCommand));

        public LanguageSelectionPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "Langue";
            Charger();
        }

        private async void Charger()
        {
            try
            {
                // A null nomenclature leaves the list null.
                ListLevelLanguage = (await ReferentielsService.GetEX018NOMENCLATURE())?.listeNiveauxLangue;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Chargement des niveaux de langue");
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Only the language picker's key is handled; any other return keeps the current
            // language.
            if (parameters.ContainsKey("FilterDomainLanguagePageViewModel"))
            {
                _selectedLanguage = parameters.GetValue<CodeLibelleLibelleLongFragRecruteur>("FilterDomainLanguagePageViewModel");
                LibelleSelectedDomain = _selectedLanguage?.libelle ?? "Choisir une langue";
            }
        }

        //Rend au formulaire la langue [langue, niveau]
        private async void ExecuteAddSelectedLevelLanguageCommand()
        {
            try
            {
                // A level alone is not enough: without a language nothing is returned and the page
                // stays open.
                if (_selectedLanguage == null) return;
                // Language G with no level gives Text "G" and ContainedObject [G, null]; with
                // level N it gives "G - N".
                var langue = new CartoucheFermable
                {
                    Text = string.Join(" - ", new[] { _selectedLanguage.libelle, SelectedDesiredLanguageLevel?.libelle }.Where(x => x != null)),
                    ContainedObject = new List<CodeLibelleFlagRecruteur> { _selectedLanguage, SelectedDesiredLanguageLevel }
                };
                // The form page reads the criterion under this key.
                await NavigationService.GoBackAsync(new NavigationParameters { { "LanguageSelectionPageViewModel", langue } });
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Ajout d'une langue");
            }
        }
    }
}
