/*
 * Builds one formation criterion from a level chosen in ListLevelFormation and a domain chosen on
 * FilterDomainFormationPage. Charger fills the levels from the nomenclature at construction.
 * OnNavigatedTo receives the domain picker's result under that view model's name, and a null
 * result resets the label to "Indifférent". The add command needs at least one of the two. It
 * returns a CartoucheFermable whose text joins the labels present and whose object keeps both
 * slots in the order [level, domain], with null in an unset slot.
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
    /// Ajout d'une formation au formulaire de recherche : niveau et domaine
    /// </summary>
    public class FormationSelectionPageViewModel : ViewModelBase
    {
        private List<CodeLibelleFlagRecruteur> _listLevelFormation;
        public List<CodeLibelleFlagRecruteur> ListLevelFormation
        {
            get => _listLevelFormation;
            set => SetProperty(ref _listLevelFormation, value);
        }

        private CodeLibelleFlagRecruteur _selectedDesiredFormationLevel;
        public CodeLibelleFlagRecruteur SelectedDesiredFormationLevel
        {
            get => _selectedDesiredFormationLevel;
            set => SetProperty(ref _selectedDesiredFormationLevel, value);
        }

        /// <summary>
        /// Default label, also restored when the domain picker returns null.
        /// </summary>
        private string _libelleSelectedDomain = "Indifférent";
        public string LibelleSelectedDomain
        {
            get => _libelleSelectedDomain;
            set => SetProperty(ref _libelleSelectedDomain, value);
        }

        /// <summary>
        /// Holds the chosen domain itself; only its label is exposed for binding.
        /// </summary>
        private CodeLibelleFlagRecruteur _selectedDomain;

        private DelegateCommand _goToSelectDommainPageCommand;
        public DelegateCommand GoToSelectDommainPageCommand => _goToSelectDommainPageCommand ?? (_goToSelectDommainPageCommand = new DelegateCommand(() => NavigationService.NavigateAsync("FilterDomainFormationPage")));

        private DelegateCommand _addSelectedLevelFormationCommand;
        public DelegateCommand AddSelectedLevelFormationCommand => _addSelectedLevelFormationCommand ?? (_addSelectedLevelFormationCommand = new DelegateCommand(ExecuteAddSelectedLevelFormationCommand));

        public FormationSelectionPageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = "Formation";
            Charger();
        }

        private async void Charger()
        {
            try
            {
                // A null nomenclature leaves the list null.
                ListLevelFormation = (await ReferentielsService.GetEX018NOMENCLATURE())?.listeCriteresNiveauxFormation;
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Chargement des niveaux de formation");
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Only the domain picker's key is handled; any other return keeps the current domain.
            if (parameters.ContainsKey("FilterDomainFormationPageViewModel"))
            {
                _selectedDomain = parameters.GetValue<CodeLibelleFlagRecruteur>("FilterDomainFormationPageViewModel");
                LibelleSelectedDomain = _selectedDomain?.libelle ?? "Indifférent";
            }
        }

        //Rend au formulaire la formation [niveau, domaine]
        private async void ExecuteAddSelectedLevelFormationCommand()
        {
            try
            {
                // With neither set nothing is returned and the page stays open.
                if (SelectedDesiredFormationLevel == null && _selectedDomain == null) return;
                // A level L with no domain gives Text "L" and ContainedObject [L, null]; with
                // domain D it gives "L - D".
                var formation = new CartoucheFermable
                {
                    Text = string.Join(" - ", new[] { SelectedDesiredFormationLevel?.libelle, _selectedDomain?.libelle }.Where(x => x != null)),
                    ContainedObject = new List<CodeLibelleFlagRecruteur> { SelectedDesiredFormationLevel, _selectedDomain }
                };
                // The form page reads the criterion under this key.
                await NavigationService.GoBackAsync(new NavigationParameters { { "FormationSelectionPageViewModel", formation } });
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Ajout d'une formation");
            }
        }
    }
}
