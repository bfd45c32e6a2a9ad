/*
 * Builds the row view for one contact entry: an icon chosen from the item's format, and a label
 * showing its valeur. The icon's visibility and its image both come from one converter, which
 * FindResource looks up first in parentValues and then in the application resources.
 */
using LanteVan.Constants;
using Xamarin.Forms;

namespace LanteVan.Views
{
	public partial class DetailOffrePage : global::Xamarin.Forms.ContentPage
	{
		private sealed partial class ContactItemTemplate
		{
			/// <summary>
			/// These are the candidates for the resource lookup, searched in array order. The field
			/// may be null, and then only the application resources are searched.
			/// </summary>
			internal object[] parentValues;

			internal object LoadDataTemplate()
			{
				var grid = new Grid
				{
					Margin = new Thickness(0, 5),
					VerticalOptions = LayoutOptions.Center,
					ColumnSpacing = 0
				};
				grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

				// When no resource has this key, converter is null and both bindings below pass
				// format through unconverted.
				var converter = FindResource("EnumToStringConverter") as IValueConverter;

				var image = new Image
				{
					BackgroundColor = Color.Transparent,
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center,
					WidthRequest = 30,
					HeightRequest = 30,
					Margin = new Thickness(0, 0, 5, 0)
				};
				// Both parameters hold four pipe-separated entries in matching positions. The
				// position that yields false for visibility is the one mapped to NOIMAGE for the
				// source.
				image.SetBinding(VisualElement.IsVisibleProperty,
					new Binding("format", converter: converter, converterParameter: "false|true|true|true"));
				image.SetBinding(Image.SourceProperty,
					new Binding("format", converter: converter, converterParameter: "NOIMAGE|offer_detail_contact_mail|offer_detail_contact_phone|offer_detail_contact_url"));
				grid.Children.Add(image);

				var label = new Label
				{
					FontSize = 13,
					TextColor = UIConstants.CHARCOAL_BLACK,
					VerticalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center
				};
				Grid.SetColumn(label, 1);
				label.SetBinding(Label.TextProperty, new Binding("valeur"));
				grid.Children.Add(label);

				return grid;
			}

			/// <summary>
			/// Returns the first match, so a parent's resources win over the application's. Returns
			/// null when nothing matches.
			/// </summary>
			private object FindResource(string key)
			{
				if (parentValues != null)
				{
					foreach (var parent in parentValues)
					{
						if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
							return value;
					}
				}

				if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
					return appValue;

				return null;
			}
		}
	}
}
