namespace LanteVan.Views {
    using Xamarin.Forms;
    
    
    public partial class DetailOffrePage : global::Xamarin.Forms.ContentPage {
        private sealed class RequiredSkillItemTemplate {
            internal object LoadDataTemplate() {
                global::Xamarin.Forms.RowDefinition row0col0 = new global::Xamarin.Forms.RowDefinition();
                global::Xamarin.Forms.ColumnDefinition row0col1 = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition row0col0col0 = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.ColumnDefinition row0col0col1 = new global::Xamarin.Forms.ColumnDefinition();
                global::Xamarin.Forms.Button row0col0col0col0 = new global::Xamarin.Forms.Button();
                global::Xamarin.Forms.Color row0col0col0col1col1 = Constants.UIConstants.CHARCOAL_BLACK;
                global::Xamarin.Forms.Label row0col0col0col1 = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Image row0col0col0col2 = new global::Xamarin.Forms.Image();
                global::Xamarin.Forms.Grid root = new global::Xamarin.Forms.Grid();
                root.Margin = new global::Xamarin.Forms.Thickness(5.0, 5.0, 5.0, 5.0);
                root.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
                row0col0.Height = (global::Xamarin.Forms.GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("Auto");
                root.RowDefinitions.Add(row0col0);
                row0col1.Width = (global::Xamarin.Forms.GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("5");
                root.ColumnDefinitions.Add(row0col1);
                row0col0col0.Width = (global::Xamarin.Forms.GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("Auto");
                root.ColumnDefinitions.Add(row0col0col0);
                row0col0col1.Width = (global::Xamarin.Forms.GridLength)new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("Auto");
                root.ColumnDefinitions.Add(row0col0col1);
                row0col0col0col0.BackgroundColor = global::Xamarin.Forms.Color.Gray;
                row0col0col0col0.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Center;
                row0col0col0col0.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
                row0col0col0col0.BorderRadius = 2;
                row0col0col0col0.WidthRequest = 5.0;
                row0col0col0col0.HeightRequest = 5.0;
                row0col0col0col0.IsEnabled = false;
                root.Children.Add(row0col0col0col0);
                global::Xamarin.Forms.Grid.SetColumn(row0col0col0col1, 1);
                row0col0col0col1.SetBinding(global::Xamarin.Forms.Label.TextProperty, "libelle");
                row0col0col0col1.FontSize = 13.0;
                row0col0col0col1.TextColor = row0col0col0col1col1;
                root.Children.Add(row0col0col0col1);
                global::Xamarin.Forms.Grid.SetColumn(row0col0col0col2, 2);
                row0col0col0col2.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, "Required");
                row0col0col0col2.Source = (global::Xamarin.Forms.ImageSource)new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("offer_detail_required_skill");
                row0col0col0col2.Aspect = global::Xamarin.Forms.Aspect.AspectFit;
                row0col0col0col2.HeightRequest = 13.0;
                row0col0col0col2.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
                row0col0col0col2.Margin = new global::Xamarin.Forms.Thickness(0.0, 1.0, 0.0, 0.0);
                root.Children.Add(row0col0col0col2);
                return root;
            }
        }
    }
}
