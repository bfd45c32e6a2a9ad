using Network.Facades.EX018;
using Prism.Navigation;

namespace LanteVan.ViewModels
{
    /// <summary>
    /// Choix de la langue parmi la nomenclature, ou "Indifférent"
    /// </summary>
    public class FilterDomainLanguagePageViewModel : FilterNomenclaturePageViewModel<CodeLibelleLibelleLongFragRecruteur>
    {
        public FilterDomainLanguagePageViewModel(INavigationService navigationService)
            : base(navigationService, nomenclatures => nomenclatures.listeLangues, "Chargement des langues")
        {
        }
    }
}
