/*
 * Plain data classes mirror the JSON exchanged by the EX006 dossier calls. Dossier and Offre come
 * back as lists, ContenuDossier wraps counters and ElementRecrutement items, and
 * ElementRecrutementLight is what adding a profile returns. CarteDeVisitePourDeplacement and
 * ListIdTec serve as request bodies, alongside Nom, which is declared with the facade. None of
 * them holds logic, and properties absent from a payload keep their C# defaults, such as 0, null
 * or DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace Network.Facades.EX006
{
    /// <summary>
    /// Body of PostAjoutProfilAuDossier; cartesDeVisite holds a single IdRCIIdCarteDeVisite object,
    /// not a list.
    /// </summary>
    public class CarteDeVisitePourDeplacement
    {
        public IdRCIIdCarteDeVisite cartesDeVisite { get; set; }
    }

    public class Compteur
    {
        public int compteur { get; set; }
        public string param { get; set; }
        public int valeur { get; set; }
    }

    /// <summary>
    /// Returned by GetProfilsDeDossier, GetPropositionSansOffre, GetProposalLinkedToOffer and
    /// GetPromotionProfils.
    /// </summary>
    public class ContenuDossier
    {
        public int compteurGlobal { get; set; }
        public Compteur[] compteurs { get; set; }
        public List<ElementRecrutement> elementsRecrutement { get; set; }
    }

    public class Dossier
    {
        public DateTime dateCreation { get; set; }
        public DateTime dateModification { get; set; }
        public int idDossier { get; set; }
        /// <summary>
        /// Nullable, so a dossier without a parent reads as null, whereas
        /// Listedossiercontenantleprofil.idDossierParent is a plain int.
        /// </summary>
        public int? idDossierParent { get; set; }
        public int idRCE { get; set; }
        public int idRecruteur { get; set; }
        public string libelle { get; set; }
        public int nbElement { get; set; }
        public string typeDossier { get; set; }
    }

    public class ElementRecrutementLight
    {
        /// <summary>
        /// idCarteDeVisite is a string here and in ElementRecrutement but an Int64 in
        /// IdRCIIdCarteDeVisite, so moving a value between them needs a conversion.
        /// </summary>
        public Int64 idElementRecrutement { get; set; }
        public Int64 idRCI { get; set; }
        public string idCarteDeVisite { get; set; }
    }

    /// <summary>
    /// One flat class serves every element returned in ContenuDossier and by
    /// GetElementsRecrutement; which properties carry values depends on the payload, and the rest
    /// keep their defaults.
    /// </summary>
    public class ElementRecrutement
    {
        public string type { get; set; }

        public Int64 idElementRecrutement { get; set; }
        public Int64 idProposition { get; set; }
        public string statutAmiProposition { get; set; }
        public string titreProposition { get; set; }
        public string messageAccompagnementProposition { get; set; }
        public DateTime dateCreationProposition { get; set; }
        public Int64 idDossier { get; set; }
        public Int64 idRCI { get; set; }
        public string idCarteDeVisite { get; set; }
        public List<Listedossiercontenantleprofil> listeDossierContenantLeProfil { get; set; }
        public string etatElementRecrutement { get; set; }
        public string libelleEtatElementRecrutement { get; set; }
        public string typeElementRecrutement { get; set; }
        public bool informationsProfilInjoignable { get; set; }
        /// <summary>
        /// idDossierRecrutement is an int, while idDossier above is an Int64.
        /// </summary>
        public int idDossierRecrutement { get; set; }
        public DateTime dateAjoutAuDossierRecrutement { get; set; }
        public bool informationCandidatureInjoignable { get; set; }
        public bool informationPropositionSansOffreInjoignable { get; set; }
        public bool informationPropositionAvecOffreInjoignable { get; set; }
        public bool serviceCoordonneesConseillerInjoignanble { get; set; }
        public bool serviceReferentielInjoignanble { get; set; }
        public string idOffre { get; set; }
        public string libelleOffre { get; set; }
        public string nomCandidat { get; set; }
        public string prenomCandidat { get; set; }
        public string cleGed { get; set; }
        public int idCandidature { get; set; }
        public string origineCandidature { get; set; }
        public string libelleStatutCandidature { get; set; }
        public DateTime dateCreationCandidature { get; set; }
        public int idAmi { get; set; }
        public string typeCv { get; set; }
        public string libelleStatutAmiProposition { get; set; }
        public DateTime dateCreationPdp { get; set; }
        public Int64 idPromotionProfil { get; set; }

    }

    public class IdRCIIdCarteDeVisite
    {
        public Int64 idRCI { get; set; }
        public Int64 idCarteDeVisite { get; set; }
    }

    public class Listedossiercontenantleprofil
    {
        public int idDossier { get; set; }
        public string nomDossier { get; set; }
        public int idDossierParent { get; set; }
    }

    public class ListIdTec
    {
        /// <summary>
        /// Holds a single Int64 and is sent as the PUT body of PutSupprimerProfilAuDossier.
        /// </summary>
        public Int64 listeIdTec { get; set; }
    }

    /// <summary>
    /// Has the same shape as Nom, but PostCreeDossier takes Nom, not this class.
    /// </summary>
    public class NomCreationDossier
    {
        public string nom { get; set; }
    }

    public class Offre
    {
        public string cleOffre { get; set; }
        public string libelleOffre { get; set; }
        public string etatOffre { get; set; }
        public DateTime dateCreation { get; set; }
        public DateTime dateFinPublication { get; set; }
        public bool offreProlongeable { get; set; }
    }
}
