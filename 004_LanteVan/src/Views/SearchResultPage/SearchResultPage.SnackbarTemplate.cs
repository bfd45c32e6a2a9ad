/*
 * Builds the search result page's snackbar template: a black grid whose white label shows the
 * binding context's SnackbarMessage.
 */
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views.SearchResultPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchResultPage : ContentPage
    {
        private DataTemplate CreateSnackbarTemplate()
        {
            // The factory runs on each instantiation, so every snackbar gets its own grid and
            // label.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Padding = new Thickness(0),
                    BackgroundColor = Color.Black
                };
                // The auto row fits the label's height, while the star column spreads the black
                // background across the full width.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var label = new Label
                {
                    TextColor = Color.White,
                    Margin = new Thickness(10, 4, 0, 4),
                    FontSize = 15,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // The path resolves against whichever binding context the created view receives.
                label.SetBinding(Label.TextProperty, "SnackbarMessage");

                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
