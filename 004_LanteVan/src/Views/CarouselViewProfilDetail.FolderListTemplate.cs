/*
 * Builds the folder list template shown under a profile in the carousel detail. It creates a blue
 * padded stack holding one FlexFolderContainer. The folders come from the item's
 * SubElementRecrutement, and the add and remove commands come from the page's view model.
 */
using LanteVan.Constants;
using LanteVan.Views.Components.FlexFolderList;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanteVan.Views
{
	/// <summary>
	/// Vue pour le détail du profil du user connecté.
	/// </summary>
	public partial class CarouselViewProfilDetail : ContentPage
	{
		internal DataTemplate CreateFolderListTemplate()
		{
			return new global::Xamarin.Forms.DataTemplate(delegate
			{
				var panel = new StackLayout {};
				// Each created panel gets its own fresh name scope.
				NameScope.SetNameScope(panel, new NameScope());
				panel.SetValue(Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(8d, 10d));
				panel.SetValue(Xamarin.Forms.VisualElement.BackgroundColorProperty, UIConstants.CLASSICAL_BLUE);
				var folderContainer = new global::LanteVan.Views.Components.FlexFolderList.FlexFolderContainer
				{
					CanAddOrDeleteFolders = true,
				};
				folderContainer.SetValue(Xamarin.Forms.Grid.RowProperty, 2);
				folderContainer.SetBinding(FlexFolderContainer.ItemsSourceProperty, new Binding("SubElementRecrutement"));
				folderContainer.SetValue(Xamarin.Forms.VisualElement.BackgroundColorProperty, Xamarin.Forms.Color.Transparent);
				// FindByName runs each time the template creates content and looks up
				// ContainerPage in this page's name scope. Both command bindings then read from
				// that element's BindingContext instead of from the folder item.
				folderContainer.SetBinding(FlexFolderContainer.CommandRemoveFolderProperty, new Binding("BindingContext.RemoveFromFolderCommand", source: FindByName("ContainerPage")));
				folderContainer.SetBinding(FlexFolderContainer.CommandAddFolderProperty, new Binding("BindingContext.AddFolderCommand", source: FindByName("ContainerPage")));
				panel.Children.Add(folderContainer);
				return panel;
			});
		}
	}
}
