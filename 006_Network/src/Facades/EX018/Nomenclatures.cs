/*
 * Describes the bundle of reference lists (nomenclatures) used to fill choices: languages,
 * licences, road types, training, contracts, places, salaries, reasons, sectors and so on. Most
 * lists use one of three shared element types: CodeLibelleLibelleLongFragRecruteur,
 * CodeLibelleFlagRecruteur or CodeLibelle. Three lists need other shapes and use the classes
 * declared below. ReferentielLieu and Typescontrat extend a shared type, while Voie stands alone.
 */
using System;
using System.Collections.Generic;

namespace Network.Facades.EX018
{
    /// <summary>
    /// Every list is a settable property with no default, so a list absent from the payload stays
    /// null rather than empty.
    /// </summary>
    public class Nomenclatures
    {
        public List<CodeLibelleLibelleLongFragRecruteur> listeLangues { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeNiveauxLangue { get; set; }

        public List<CodeLibelle> listePermis { get; set; }

        /// <summary>
        /// Road types are the one list whose elements share no base type with the others. Voie
        /// carries abbreviated and full forms instead of a code.
        /// </summary>
        public List<Voie> listeVoie { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeNiveauxFormation { get; set; }

        public List<CodeLibelleFlagRecruteur> listeCriteresNiveauxFormation { get; set; }

        public List<CodeLibelleFlagRecruteur> listeDomainesFormation { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeOriginesFormation { get; set; }

        public List<Typescontrat> listeTypesContrat { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeTypesDureeTravail { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeDureeExperience { get; set; }

        /// <summary>
        /// Places use ReferentielLieu, which adds a place type and an end-of-validity date to the
        /// flagged code/label fields.
        /// </summary>
        public List<ReferentielLieu> listeLieux { get; set; }

        public List<CodeLibelle> listeNiveauxCompetences { get; set; }

        public List<CodeLibelleFlagRecruteur> listeTypesDeplacement { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeQualification { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeTypesSalaire { get; set; } //→ [{code,libelle,libelleLong}]

        public List<CodeLibelleLibelleLongFragRecruteur> listePeriodesSalaire { get; set; }  //→ [{code,libelle,libelleLong}]

        public List<CodeLibelleLibelleLongFragRecruteur> listeComplementsSalaire { get; set; }  //→ [{code,libelle,libelleLong}]

        public List<CodeLibelleLibelleLongFragRecruteur> listeFrequenceDeplacement { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeExperienceTravailExigee { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeNiveauOutilBureautique { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeNiveauPratiqueBureautique { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeMotifsRefusCandidature { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeMotifsRefusCandidatureSansOffre { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeMotifsRefusProfil { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeMotifsAnnulationOffre { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeMotifsAnnulationOffrePostePourvu { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeMotifsAnnulationOffrePosteNonPourvu { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeMotifsSuspensionOffre { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeTypeHoraire { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeNatureContrat { get; set; }

        /// <summary>
        /// Left as object[], so its elements arrive untyped and callers must inspect them before
        /// use.
        /// </summary>
        public object[] listeRacineTelephonique { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeMotifsMAJOffre { get; set; }

        public List<CodeLibelleLibelleLongFragRecruteur> listeSecteursActivite { get; set; }
    }

    /// <summary>
    /// dateFinValidite is a non-nullable DateTime, so a place sent without an end date reads
    /// DateTime.MinValue.
    /// </summary>
    public class ReferentielLieu : CodeLibelleFlagRecruteur
    {
        public string typeLieu { get; set; }
        public DateTime dateFinValidite { get; set; }
    }

    /// <summary>
    /// Adds codeHugo and the fixed-term flag dureeDeterminee to the shared code/label fields, for
    /// listeTypesContrat.
    /// </summary>
    public class Typescontrat : CodeLibelleLibelleLongFragRecruteur
    {
        public string codeHugo { get; set; }
        public bool dureeDeterminee { get; set; }
    }

    /// <summary>
    /// Element type of listeVoie: three string forms of a road type and nothing else.
    /// </summary>
    public class Voie
    {
        public string voieAbregee { get; set; }
        public string voie { get; set; }
        public string voieLibelle { get; set; }
    }
}
