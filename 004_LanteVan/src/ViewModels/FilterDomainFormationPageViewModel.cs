using Network.Facades.EX018;
using Prism.Navigation;

namespace LanteVan.ViewModels
{
    /// <summary>
    /// Choix du domaine de formation parmi la nomenclature, ou "Indifférent"
    /// </summary>
    public class FilterDomainFormationPageViewModel : FilterNomenclaturePageViewModel<CodeLibelleFlagRecruteur>
    {
        public FilterDomainFormationPageViewModel(INavigationService navigationService)
            : base(navigationService, nomenclatures => nomenclatures.listeDomainesFormation, "Chargement des domaines de formation")
        {
        }
    }
}
