/*
 * Builds one skill row for the offer detail page: a small grey bullet, the item's libelle as text,
 * and an icon shown only when the item's Required is true. Each LoadDataTemplate call creates all
 * controls first, then configures them and adds them to a fresh grid, so rows never share views.
 * Sizes are parsed from strings with the same type converters XAML uses.
 */
namespace LanteVan.Views {
    using Xamarin.Forms;
    
    
    public partial class DetailOffrePage : global::Xamarin.Forms.ContentPage {
        private sealed class RequiredSkillItemTemplate {
            internal object LoadDataTemplate() {
                global::Xamarin.Forms.RowDefinition rowDefinition = new global::Xamarin.Forms.RowDefinition();
                global::Xamarin.Forms.ColumnDefinition bulletColumn = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition labelColumn = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition iconColumn = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.Button bullet = new global::Xamarin.Forms.Button();
                global::Xamarin.Forms.Label label = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Image requiredIcon = new global::Xamarin.Forms.Image();
                global::Xamarin.Forms.Grid root = new global::Xamarin.Forms.Grid();
                root.Margin = new global::Xamarin.Forms.Thickness(5.0, 5.0, 5.0, 5.0);
                root.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
                // "Auto" parses to GridLength.Auto and "5" to an absolute 5 units. The columns are
                // 5 for the bullet, Auto for the label and Auto for the icon, so the row is only
                // as wide as its content plus the 5-unit bullet column.
                rowDefinition.Height = (global::Xamarin.Forms.GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("Auto");
                root.RowDefinitions.Add(rowDefinition);
                bulletColumn.Width = (global::Xamarin.Forms.GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("5");
                root.ColumnDefinitions.Add(bulletColumn);
                labelColumn.Width = (global::Xamarin.Forms.GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("Auto");
                root.ColumnDefinitions.Add(labelColumn);
                iconColumn.Width = (global::Xamarin.Forms.GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("Auto");
                root.ColumnDefinitions.Add(iconColumn);
                // A disabled 5×5 Button with BorderRadius 2 serves as the round bullet and ignores
                // taps. With no column set it stays in column 0, whose width of 5 matches its
                // size.
                bullet.BackgroundColor = global::Xamarin.Forms.Color.Gray;
                bullet.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Center;
                bullet.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
                bullet.BorderRadius = 2;
                bullet.WidthRequest = 5.0;
                bullet.HeightRequest = 5.0;
                bullet.IsEnabled = false;
                root.Children.Add(bullet);
                global::Xamarin.Forms.Grid.SetColumn(label, 1);
                // The path resolves against the item bound to the row. A name that doesn't match
                // leaves the label empty without an error.
                label.SetBinding(global::Xamarin.Forms.Label.TextProperty, "libelle");
                label.FontSize = 13.0;
                label.TextColor = Constants.UIConstants.CHARCOAL_BLACK;
                root.Children.Add(label);
                global::Xamarin.Forms.Grid.SetColumn(requiredIcon, 2);
                // Visibility follows Required directly, so that property must be a bool for the
                // icon to show and hide.
                requiredIcon.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, "Required");
                requiredIcon.Source = (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("offer_detail_required_skill");
                requiredIcon.Aspect = global::Xamarin.Forms.Aspect.AspectFit;
                // A HeightRequest of 13 equals the label's font size, and AspectFit keeps the
                // image's proportions within that height. The 1-unit top margin moves it slightly
                // down against the text.
                requiredIcon.HeightRequest = 13.0;
                requiredIcon.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
                requiredIcon.Margin = new global::Xamarin.Forms.Thickness(0.0, 1.0, 0.0, 0.0);
                root.Children.Add(requiredIcon);
                return root;
            }
        }
    }
}
