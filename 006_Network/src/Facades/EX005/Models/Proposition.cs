/*
 * JSON shapes for the EX005 calls. Property names are serialized as written, so their lowercase
 * spelling is the field name on the wire. Form types are posted, response types are deserialized
 * from replies, and the small retain and reject types are PUT bodies.
 */
using System;
using System.Collections.Generic;

namespace Network.Facades.EX005.Models
{
    /// <summary>
    /// Returned by GetModaliteContactRecruteur and reused as coordonneesDeContact inside both
    /// proposal forms and DetailProposition.
    /// </summary>
    public class ModaliteContact
    {
        public string enseigne { get; set; }
        public string prenomNom { get; set; }
        public string adresseVoie { get; set; }
        public string communeCodePostal { get; set; }
        public string telephone { get; set; }
        public string mail { get; set; }
        public bool informationsEmployeurInjoignable { get; set; }
        public bool informationsEtablissementInjoignable { get; set; }
    }

    /// <summary>
    /// Entry of a form's listCartesVisite; both ids are long, unlike the int proposition ids
    /// elsewhere.
    /// </summary>
    public class Cartesvisite
    {
        public long idRci { get; set; }
        public long idCarteVisite { get; set; }
        public string intituleCarteVisite { get; set; }
    }

    /// <summary>
    /// Body for PostEnvoiPropositionAvecOffre and base of FormulaireProposition550, so any field
    /// added here is also sent by the 550 post.
    /// </summary>
    public class FormulairePropositionAvecOffre
    {
        public string idOffre { get; set; }
        public string message { get; set; }
        public string intitule { get; set; }
        public List<Cartesvisite> listCartesVisite { get; set; }
        public ModaliteContact coordonneesDeContact { get; set; }
    }

    /// <summary>
    /// Declared separately rather than as a base of the offer form, so changes to shared fields
    /// must be made in both types.
    /// </summary>
    public class FormulairePropositionSansOffre
    {
        public string message { get; set; }
        public string intitule { get; set; }
        public List<Cartesvisite> listCartesVisite { get; set; }
        public ModaliteContact coordonneesDeContact { get; set; }
    }

    /// <summary>
    /// Serializes every inherited offer-form field plus canal.
    /// </summary>
    public class FormulaireProposition550 : FormulairePropositionAvecOffre
    {
        public string canal { get; set; }
    }

    /// <summary>
    /// One entry of AMI.listeHistoSuiviAmi; the lowercase class name has no effect on JSON because
    /// only property names are serialized.
    /// </summary>
    public class histoSuiviAMI
    {
        public int numeroOrdreActe { get; set; }
        public DateTime dateActe { get; set; }
        public string codeTypeActeur { get; set; }
        public string libelleTypeActeur { get; set; }
        public string idActeur { get; set; }
        public string etat { get; set; }
        public string libelleEtat { get; set; }
        public string statutAmiProposition { get; set; }
        public string libelleStatutAmiProposition { get; set; }
        public string codeTypeAMI { get; set; }
        public string libelleTypeAMI { get; set; }
    }

    /// <summary>
    /// Reply to all three proposal posts; idProposition is an int here, while AMI ids are long.
    /// </summary>
    public class ReponseEnvoieProposition
    {
        public int idProposition { get; set; }
        public List<string> listeIdCarteVisiteContactes { get; set; }
    }

    /// <summary>
    /// PUT body for RetainCandidature; idOffre stays null when no offer is given.
    /// </summary>
    public class RetainCandidature
    {
        public string idOffre { get; set; }
        public DateTime dateDebut { get; set; }
    }

    /// <summary>
    /// PUT body for RetainInterestedProfil, carrying only the contract start date.
    /// </summary>
    public class RetainProfilWithouthOffre
    {
        public DateTime dateDebutContrat { get; set; }
    }

    /// <summary>
    /// PUT body for RejectCandidature; idOffre is optional as in the retain body.
    /// </summary>
    public class RejectCandidature
    {
        public string idOffre { get; set; }
        public string codeMotifRefus { get; set; }
    }

    /// <summary>
    /// PUT body for RejectInterestedProfil, holding only the refusal code.
    /// </summary>
    public class RejectProfilWithouthOffre
    {
        public string codeRefus { get; set; }
    }

    /// <summary>
    /// Element of the list returned by GetAMIs; it carries the full history and proposition text,
    /// unlike the lighter AMIProposition.
    /// </summary>
    public class AMI
    {
        public long idAmi { get; set; }
        public long idRCI { get; set; }
        public DateTime dateCreation { get; set; }
        public string codeNatureElementPropose { get; set; }
        public string libelleNatureElementPropose { get; set; }
        public string codeNatureElementRecherche { get; set; }
        public string libelleNatureElementRecherche { get; set; }
        public int idProposition { get; set; }
        public string titreProposition { get; set; }
        public string messageAccompProposition { get; set; }
        public string codeTypeActeurCreationAMI { get; set; }
        public string libelleTypeActeurCreationAMI { get; set; }
        public string topInteretVerifie { get; set; }
        public string indicateurLecture { get; set; }
        public string idCarteVisite { get; set; }
        public List<histoSuiviAMI> listeHistoSuiviAmi { get; set; }
        public bool informationsReferentielInjoignable { get; set; }
    }

    /// <summary>
    /// Summary form of an AMI found in DetailProposition.listAmi, without history or proposition
    /// text.
    /// </summary>
    public class AMIProposition
    {
        public long idAmi { get; set; }
        public long idRCI { get; set; }
        public string etat { get; set; }
        public string libelleEtat { get; set; }
        public string statutAmiProposition { get; set; }
        public string libelleStatutAmiProposition { get; set; }
        public DateTime dateCreation { get; set; }
        public string natureCompetProposees { get; set; }
        public string idCarteVisite { get; set; }

    }

    /// <summary>
    /// Reply of GetDetailProposition; nbDestinataires is sent by the server and not computed from
    /// listAmi.
    /// </summary>
    public class DetailProposition
    {
        public int idRecruteur { get; set; }
        public int idProposition { get; set; }
        public DateTime dateCreation { get; set; }
        public int nbDestinataires { get; set; }
        public string typeProposition { get; set; }
        public string titreProposition { get; set; }
        public string texteProposition { get; set; }
        public List<AMIProposition> listAmi { get; set; }
        public ModaliteContact coordonneesDeContact { get; set; }
        public bool informationsReferentielInjoignable { get; set; }
        public bool informationsCoordonneesInjoignable { get; set; }
    }

    public class MotifRejectPromotion
    {
        /// <summary>
        /// Typed as object, so any value the caller assigns is serialized as is; RejectPromotion
        /// always assigns a string.
        /// </summary>
        public object motif { get; set; }
    }
}
