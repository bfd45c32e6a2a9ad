/*
 * Wraps one saved search for display. The title is the subscription's name, and the summary is a
 * single line built from its job tag, keywords and place labels. Both values are recomputed from
 * the wrapped object on every read.
 */
using System.Collections.Generic;
using System.Linq;
using Network.Facades.EX032;
using Prism.Mvvm;

namespace LanteVan.Pages.Acceuil.OngletRecherche
{
    /// <summary>
    /// Recherche sauvegardée (abonnement) affichée dans l'onglet Recherches
    /// </summary>
    public class AbonnementViewModel : BindableBase
    {
        public EX032_RestitutionPFCEM.Abonnement Abonnement { get; set; }

        public string Titre => Abonnement?.nom;

        /// <summary>
        /// Métier, mots clés et lieux de la recherche
        /// </summary>
        public string Recherche
        {
            get
            {
                var criteres = Abonnement?.criteresRechercheAbo;
                // A null `tagMetier` is still added here. The filter before the join removes it
                // along with empty entries.
                var elements = new List<string> { criteres?.tagMetier };
                // Missing criteria or a missing keyword list add nothing, so the summary never
                // fails on a partial subscription.
                elements.AddRange(criteres?.listeMotscles?.Select(motCle => motCle.tagMotCle) ?? Enumerable.Empty<string>());
                elements.AddRange(criteres?.listeLieux?.Select(lieu => lieu.libelle) ?? Enumerable.Empty<string>());
                // Example: job tag "Boulanger", keywords ["nuit"], places ["Lyon", null] give
                // "Boulanger nuit Lyon". With no criteria at all, the result is an empty string.
                return string.Join(" ", elements.Where(element => !string.IsNullOrWhiteSpace(element)));
            }
        }

        public AbonnementViewModel(EX032_RestitutionPFCEM.Abonnement abonnement)
        {
            Abonnement = abonnement;
        }
    }
}
