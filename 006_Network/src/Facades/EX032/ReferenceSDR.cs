using Network.Facades.EX018;
using System.Collections.Generic;

namespace Network.Facades.EX032
{
    /// <summary>
    /// Reference values for search: hour figures for full and part time, the names of six filters
    /// and a list of allowed CodeLibelle values for six filters.
    /// </summary>
    public class ReferenceSDR
    {
        // Temps plein et temps partiels
        public int dureeHebdoTempsPlein { get; set; }  

        public int dureeHebdoTempsPartiel { get; set; }  


        // Noms des filtres
        public string nomFiltreDisponibilite { get; set; }  

        public string nomFiltreProfilMisAJourDepuis { get; set; }  

        public string nomFiltreDureeExperience { get; set; }  

        public string nomFiltreDureeConsentement { get; set; }  

        public string nomFiltreTypeContrat1erBloc { get; set; }  

        public string nomFiltreTypeContrat2emeBloc { get; set; }  


        // Liste des valeurs possibles pour chaque filtre
        public List<CodeLibelle> listeValeursFiltreDisponibilite { get; set; }  

        public List<CodeLibelle> listeValeursFiltreDureeExperience { get; set; }  

        public List<CodeLibelle> listeValeursFiltreConsentement { get; set; }  

        public List<CodeLibelle> listeValeursFiltreProfilMisAJourDepuis { get; set; }  

        public List<CodeLibelle> listeValeursFiltreTypeContrat1erBloc { get; set; }  

        public List<CodeLibelle> listeValeursFiltreTypeContrat2emeBloc { get; set; }  

    }
}
