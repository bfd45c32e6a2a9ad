/*
 * Provides a template for a 40-unit-high refresh banner: a localized message on the left and a
 * running activity indicator on the right, on a light background. The method is static and holds
 * no state. Each time the DataTemplate is instantiated, its factory lambda builds a new grid. The
 * message text is resolved through the wording markup extension when the view is built, not bound
 * to any data.
 */
using LanteVan.Constants;
using LanteVan.Views;
using LanteVan.Views.Components;
using Syncfusion.XForms.PopupLayout;
using Utilities.Xaml.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.Acceuil.OngletDossier
{
    public partial class DossierTab : ContentView
    {
        private static DataTemplate CreateRefreshIndicatorTemplate()
        {
            // The lambda runs once per instantiation, so every banner gets its own label and
            // indicator.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Padding = new Thickness(0),
                    BackgroundColor = Color.AliceBlue
                };
                // One 40-unit row. The message takes the star column, and the indicator gets a
                // fixed 40-unit column at the right edge.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });

                var message = new Label
                {
                    Text = new GetWordingExtension { Text = "TabsRefreshIndicatorMessage" }.ProvideValue(null),
                    TextColor = UIConstants.LIGHT_BLUE,
                    Margin = new Thickness(10, 4, 0, 4),
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                grid.Children.Add(message);

                var indicator = new ActivityIndicator
                {
                    Color = UIConstants.LIGHT_BLUE,
                    IsRunning = true,
                    Margin = new Thickness(10, 5)
                };
                // The message has no SetColumn call and stays in column 0. Only the indicator is
                // moved to column 1.
                Grid.SetColumn(indicator, 1);
                grid.Children.Add(indicator);

                return grid;
            });
        }
    }
}
