/*
 * Page with a text entry that gets focus when the page appears or the image button is tapped, and
 * a list grouped by the upper-cased first letter of each item's libelle.
 */
using Syncfusion.DataSource;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LanteVan.Views
{
	public partial class FilterDomainFormationPage : ContentPage
	{
		public FilterDomainFormationPage()
		{
			InitializeComponent();
			On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			TopTextEntry.Focus();
			// OnAppearing runs each time the page is shown, so this check adds the grouping only
			// once. For example, libelle "paris" goes under "P", and an item of another type gets
			// a null key.
			if (listView.DataSource.GroupDescriptors.Count < 1)
				listView.DataSource.GroupDescriptors.Add(new GroupDescriptor { PropertyName = "Key", KeySelector = obj => (obj as Network.Facades.EX018.CodeLibelleFlagRecruteur)?.libelle[0].ToString().ToUpper() });
		}

		private void ImageButton_Clicked(object sender, System.EventArgs e)
		{
			TopTextEntry.Focus();
		}
	}
}
