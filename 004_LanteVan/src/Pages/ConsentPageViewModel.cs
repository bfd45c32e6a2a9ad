using System.Linq;
using LanteVan.ViewModels;
using Prism.Navigation;
using Utilities.Services;
using Utilities.Services.TagCommanderService;

namespace LanteVan.Pages
{
    /// <summary>
    /// Page de consentements : le choix de la mesure d'audience, partagé avec le popup de consentement de l'accueil
    /// </summary>
    public class ConsentPageViewModel : ViewModelBase
    {
        private const string CONSENT_AT = "ATInternet";

        public ConsentPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        /// <summary>
        /// Consentement à la mesure d'audience ; un changement est gardé et envoyé à TagCommander
        /// </summary>
        public bool ConsentsAT
        {
            get => UtilitiesServicesLocator.TagCommanderService.Consents.FirstOrDefault(consent => consent.Name == CONSENT_AT)?.IsAccepted ?? false;
            set
            {
                if (value == ConsentsAT) return;
                var consent = new Consent(CONSENT_AT, value);
                UtilitiesServicesLocator.TagCommanderService.Consents.Add(consent);
                UtilitiesServicesLocator.TagCommanderService.SaveConsent(consent, "page");
            }
        }
    }
}
