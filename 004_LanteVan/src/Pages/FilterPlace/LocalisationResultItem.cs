/*
 * Holds one localisation result as a category, its text, an enum category and a linked Lieu, with
 * read-only Title and Image for display.
 */
using LanteVan.Services;
using Network.Facades.EX018;
using Prism;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanteVan.Pages.FilterPlace
{
	public class LocalisationResultItem
	{
		public string Category { get; set; }
		public string Value { get; set; }
		public EnumTypeLocalisation CategoryEnum { get; set; }
		public Lieu Lieu { get; set; }
		//Affichage dans l'historique des lieux
		public string Title => Value;
		/// <summary>
		/// Every item returns this same icon name, whatever its category or Lieu.
		/// </summary>
		public string Image => "autocompletion_item_icon_history";
	}
}
