using System;
using LanteVan.Constants;
using LanteVan.Pages.FilterJob;
using LanteVan.ViewModels;
using Xamarin.Forms;

namespace LanteVan.Views.SearchQueryPage
{
    /// <summary>
    /// Ici nous avons un cartouche comportant comme message Enum.MotCle
    /// on récupère le texte par convention les premier mots sont soit mot-clef ou compétence
    /// </summary>
    public class CartoucheFermableTagMotClefCompetence
    {
        /// <summary>
        /// Permet de récupérer le texte résiduel qui est selon les metiers compétences ou mot-clés 
        /// </summary>
        public string Text
        {
            get;
            set;
        }

        /// <summary>
        /// Permet de spécifier si pour les filtres qu'il s'agit du mot-clef ou compétence
        /// </summary>
        public EnumTypeTagMetier EnumTypeObject;

        /// <summary>
        /// A null item leaves Text null and EnumTypeObject at the enum's default value.
        /// </summary>
        public CartoucheFermableTagMotClefCompetence(CartoucheFermable item)
        {
            if (item != null)
            {
                Text = item.Text;
                // The explicit cast requires item.EnumTypeObject to hold a value convertible to
                // EnumTypeTagMetier.
                EnumTypeObject = (EnumTypeTagMetier)item.EnumTypeObject;
            }
        }
    }
}
