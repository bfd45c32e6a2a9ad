using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Network.Facades.EX006;
using Network.Facades.EX032.Models;

namespace LanteVan.Models.ViewModels.VMProposal
{
    /// <summary>
	/// Classe permettant de mettre en contexte un dossier, ses propositions et les profils associés
	/// </summary>
    public class VMProposalsCollection
    {
        /// <summary>
        /// Propositions du dossier.
        /// </summary>
        /// <value>The elements.</value>
        public ObservableCollection<VMProposal> Proposals { get; private set; }

        /// <summary>
        /// Contructor de la liste des propositions du dossier
        /// </summary>
        /// <param name="offresSansProposition">Liste des propositions du dossier</param>
        /// <param name="profils">Liste des profiles</param>
        public VMProposalsCollection(ContenuDossier offresSansProposition, List<Profil> profils)
        {
            Proposals = new ObservableCollection<VMProposal>();
            offresSansProposition.elementsRecrutement.ForEach(element =>
            {
                var profilAssocie = profils.Where(profil => profil.idRci == element.idRCI).FirstOrDefault();
                Proposals.Add(new VMProposal(element, profilAssocie));
            });
        }
    }
}
