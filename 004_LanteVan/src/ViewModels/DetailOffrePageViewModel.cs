/*
 * Loads one offer's full detail and reshapes it for display. OnNavigatedTo takes the VMOffer
 * passed under "VMOffer" and fetches the detail by its IdOffre. From that detail it builds Skills,
 * with savoir-faire entries ahead of savoir entries, and Contacts, the contact entries not flagged
 * hidden. A failing step is logged and stops loading, so properties set before it keep their new
 * values. SwitchTitle flips the header between the configured page title and the offer's Libelle,
 * and only shows the latter once navigation has set Offre.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanteVan.Models.ViewModels.VMOffers;
using Network.Facades.EX008.Models;
using Prism.Navigation;
using Utilities.Services;
using Utilities.Services.ConfigurationService;

namespace LanteVan.ViewModels
{
    /// <summary>
    /// Detail of one offer, reached from the proposals of that offer with its "VMOffer".
    /// </summary>
    public class DetailOffrePageViewModel : ViewModelBase
    {
        /// <summary>
        /// Taken from the locator when the instance is created; it gives the default title both
        /// here and in SwitchTitle.
        /// </summary>
        private readonly IConfigurationService _configurationService = UtilitiesServicesLocator.ConfigurationService;

        private VMOffer _offre;
        public VMOffer Offre { get => _offre; set => SetProperty(ref _offre, value); }

        private DetailOffre _detailOffre;
        public DetailOffre DetailOffre { get => _detailOffre; set => SetProperty(ref _detailOffre, value); }

        private List<OffreSkill> _skills;
        /// <summary>
        /// The offer's skills as the skill rows show them (libelle, Required).
        /// </summary>
        public List<OffreSkill> Skills { get => _skills; set => SetProperty(ref _skills, value); }

        private List<Donneescontact> _contacts;
        public List<Donneescontact> Contacts { get => _contacts; set => SetProperty(ref _contacts, value); }

        public DetailOffrePageViewModel(INavigationService navigationService) : base(navigationService)
        {
            Title = _configurationService.GetWording("DetailOffrePageTitle");
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                base.OnNavigatedTo(parameters);
                // Without this parameter nothing is loaded: the page keeps its default title and
                // every property stays null.
                if (!parameters.ContainsKey("VMOffer"))
                    return;
                Offre = parameters.GetValue<VMOffer>("VMOffer");
                DetailOffre = await EX008_GestionOffres.GetDetailOffre(Offre.IdOffre);
                // Each missing skill list becomes an empty array, so the concatenation never sees
                // null. Savoir-faire rows come first, then savoir rows: 2 and 3 entries give 5
                // rows in that order.
                Skills = (DetailOffre.profilDuPoste?.competencesSavoirsFaire ?? new Competencessavoirsfaire[0])
                    .Select(competence => new OffreSkill { libelle = competence.libelleCompetence, Required = competence.exigee })
                    .Concat((DetailOffre.profilDuPoste?.competencesSavoirs ?? new Competencessavoir[0])
                    .Select(competence => new OffreSkill { libelle = competence.libelleCompetence, Required = competence.exigee }))
                    .ToList();
                // Contacts stays null when the detail has no contact data; entries flagged
                // nonVisible are dropped.
                Contacts = DetailOffre.modalitesDeContactAffichable?.donneesContact?.Where(contact => !contact.nonVisible).ToList();
            }
            catch (Exception e)
            {
                // The method is async void, so an exception must be caught here: no caller could
                // observe it.
                UtilitiesServicesLocator.LogService.Logger.Error(e, "Erreur de chargement du détail de l'offre");
            }
        }

        /// <summary>
        /// Once the page is scrolled past its top, the header shows the offer's title.
        /// </summary>
        public void SwitchTitle(bool scrolled)
        {
            // Scrolling before Offre is set still shows the default title.
            Title = scrolled && Offre != null ? Offre.Libelle : _configurationService.GetWording("DetailOffrePageTitle");
        }

        /// <summary>
        /// One flat row type for both kinds of competency, so a single list can hold them.
        /// </summary>
        public class OffreSkill
        {
            public string libelle { get; set; }

            public bool Required { get; set; }
        }
    }
}
