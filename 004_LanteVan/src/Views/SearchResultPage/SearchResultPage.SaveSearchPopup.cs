/*
 * Builds the popup used to name a search before saving it as an abonnement. The popup is a
 * four-row grid: a gray header with a title and a close button, a bold caption, a framed text
 * entry, and a row with Cancel and Save buttons. The controls hold no state of their own. All
 * behaviour comes from bindings to ClosingDialogCommand, AbonnementName (two-way),
 * SaveAbonnementCommand and IsSaveButtonEnabled, which match members of SearchResultPageViewModel.
 * Visible texts, except the header title, are looked up by key through GetWording.
 */
using LanteVan.Constants;
using Utilities.Components.Helper;
using Utilities.Xaml.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views.SearchResultPage
{
    public partial class SearchResultPage : ContentPage
    {
        /// <summary>
        /// The lambda runs each time the template is instantiated, so every popup gets its own
        /// fresh control tree and no control is shared between two instances.
        /// </summary>
        private DataTemplate CreateSaveAbonnementPopupTemplate()
        {
            // The safe-area insets are read once, when the template is created. Popups built from
            // this template later reuse that value.
            var safeAreaThickness = SafeAreaRegulator.SafeThickness;
            return new DataTemplate(() =>
            {
                // Rows are 42 for the header, auto for the caption, 45 for the entry and auto for
                // the buttons. The safe-area padding keeps all of them clear of screen cut-outs.
                Grid PopUpGrid = new Grid
                {
                    BackgroundColor = Color.White,
                    Margin = new Thickness(0),
                    Padding = safeAreaThickness,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = 42 },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = 45 },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                };
                // The title column takes whatever width remains after the fixed 45-unit column
                // that holds the close button.
                Grid headerGrid = new Grid
                {
                    BackgroundColor = UIConstants.LIGHT_GRAY,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = 45 },
                    },
                };
                // Added without a position, the title lands in column 0, row 0.
                headerGrid.Children.Add(new Label
                {
                    Text = "Sauvegarder la recherche",
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    Margin = new Thickness(5, 0, 0, 0),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 18,
                    MaxLines = 1,
                    VerticalTextAlignment = TextAlignment.Center,
                });
                // The 12-unit margin on every side shrinks the icon inside its 45-wide column,
                // leaving about 21 units for the image.
                ImageButton closeButton = new ImageButton
                {
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(12),
                    HorizontalOptions = LayoutOptions.End,
                    Source = ImageSource.FromFile("cv_detail_contact_close"),
                };
                // The binding path resolves against the inherited binding context. In the view
                // model this command only sets ShowCreateAbonnement to false.
                closeButton.SetBinding(ImageButton.CommandProperty, "ClosingDialogCommand");
                headerGrid.Children.Add(closeButton, 1, 0);
                // Without an explicit position, the header goes into row 0 of the popup.
                PopUpGrid.Children.Add(headerGrid);
                PopUpGrid.Children.Add(new Label
                {
                    Text = GetWording("PopUpSavingAbonnementTitle"),
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    Margin = new Thickness(5, 8, 5, 0),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 12,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.End,
                    VerticalTextAlignment = TextAlignment.End,
                }, 0, 1);
                Entry entry = new Entry
                {
                    ClearButtonVisibility = ClearButtonVisibility.WhileEditing,
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    StyleId = "PopUpEntry",
                    BackgroundColor = Color.White
                };
                // Two-way binding pushes each keystroke into AbonnementName. Its setter recomputes
                // IsSaveButtonEnabled, which enables or disables the Save button below.
                entry.SetBinding(Entry.TextProperty, "AbonnementName", BindingMode.TwoWay);
                // The Frame draws a light gray square border around the entry and places it in row
                // 2.
                PopUpGrid.Children.Add(new Frame
                {
                    CornerRadius = 0,
                    HasShadow = false,
                    BackgroundColor = Color.White,
                    BorderColor = Color.LightGray,
                    Padding = new Thickness(2, 0),
                    Margin = new Thickness(5, 0, 5, 0),
                    Content = entry
                }, 0, 2);
                // Button row: one 40-high row split into two equal star columns, Cancel on the
                // left and Save on the right.
                Grid grid = new Grid
                {
                    Margin = new Thickness(5, 5, 5, 0),
                    RowDefinitions = {
                      new RowDefinition
                      {
                        Height =40
                      },
                    },
                    ColumnDefinitions = {
                      new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                      new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star)}
                    },
                };
                Button cancelButton = new Button
                {
                    BorderColor = UIConstants.CLASSICAL_BLUE,
                    BorderWidth = 1,
                    BackgroundColor = Color.White,
                    TextColor = UIConstants.CLASSICAL_BLUE,
                    Text = GetWording("PopUpSavingAbonnementCancel"),
                    FontSize = 18
                };
                // Cancel uses the same command as the header close button, so both simply hide the
                // popup without saving.
                cancelButton.SetBinding(Button.CommandProperty, "ClosingDialogCommand");
                grid.Children.Add(cancelButton);
                Button button= new Button
                {
                    BackgroundColor =UIConstants.RASPBERRY_COLOR,
                    TextColor = Color.White,
                    Text = GetWording("PopUpSavingAbonnementSave"),
                    FontSize = 18
                };
                button.SetBinding(Button.CommandProperty, "SaveAbonnementCommand");
                // Save stays disabled until the name contains at least one non-whitespace
                // character. For example, "   " keeps it off and "Paris" turns it on.
                button.SetBinding(VisualElement.IsEnabledProperty, "IsSaveButtonEnabled");

                grid.Children.Add(button, 1, 0);
                PopUpGrid.Children.Add(grid, 0, 3);

                return PopUpGrid;
            });
        }

        /// <summary>
        /// Reuses the XAML wording markup extension from code by calling ProvideValue directly,
        /// with no service provider.
        /// </summary>
        private static string GetWording(string key)
        {
            return new GetWordingExtension { Text = key }.ProvideValue(null);
        }
    }
}
