/*
 * Builds two item views in code for the folder tab. The first is a white card cell with an icon, a
 * one-line bold title bound to `libelle`, and a rounded yellow badge bound to `nbElement`. The
 * second is a black strip whose text is bound to `SnackBarMessage`. Each `LoadDataTemplate` call
 * creates a new view tree, so no controls are shared between items. The bindings resolve against
 * whatever binding context the list or host gives the view.
 */
using Xamarin.Forms;

using LanteVan.Constants;

namespace LanteVan.Pages.Acceuil.OngletDossier
{
    public partial class DossierTab : ContentView
    {
        private sealed partial class FolderCellTemplate
        {
            /// <summary>
            /// Returns a new ViewCell on every call. The bound item must expose `libelle` and
            /// `nbElement` for the title and badge to show anything.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();

                // The outer card has no padding and square corners, so the grid's own margin sets
                // the spacing inside the card.
                var cardFrame = new Frame
                {
                    BackgroundColor = Color.White,
                    HasShadow = true,
                    Margin = new Thickness(5d),
                    Padding = new Thickness(0d, 0d, 0d, 0d),
                    CornerRadius = 0f
                };

                var grid = new Grid
                {
                    Margin = new Thickness(10d, 5d),
                    VerticalOptions = LayoutOptions.Center
                };
                // The grid has a single 40-unit row and three columns: 30 units for the icon, the
                // remaining width for the title, and 40 units for the badge.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40d) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30d) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d) });

                var icon = new Image
                {
                    Source = "dashboard_cv_selection_card_my_files",
                    Aspect = Aspect.AspectFit,
                    Margin = new Thickness(0d)
                };
                // The icon gets no Grid.SetColumn or SetRow call, so it falls into column 0, row 0
                // by default.
                grid.Children.Add(icon);

                var titleLabel = new Label
                {
                    MaxLines = 1,
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    FontSize = 17d,
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Start,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // MaxLines = 1 keeps a long title on one line inside the star column, so it cannot
                // push the badge out of its fixed 40-unit column.
                Grid.SetColumn(titleLabel, 1);
                titleLabel.SetBinding(Label.TextProperty, "libelle");
                grid.Children.Add(titleLabel);

                // With a 4-unit margin inside the 40-unit column, the badge is about 32 units
                // across. A corner radius of 20 is more than half of that, which fully rounds the
                // frame.
                var countFrame = new Frame
                {
                    BackgroundColor = UIConstants.LIGHT_YELLOW,
                    HasShadow = false,
                    Margin = new Thickness(4d),
                    Padding = new Thickness(0d),
                    CornerRadius = 20f
                };
                Grid.SetColumn(countFrame, 2);

                var countLabel = new Label
                {
                    TextColor = UIConstants.YELLOW,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = 15d,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    Padding = new Thickness(3d, 0d)
                };
                // The binding converts the count to text. A value of 3, for example, shows as "3".
                countLabel.SetBinding(Label.TextProperty, "nbElement");

                countFrame.Content = countLabel;
                grid.Children.Add(countFrame);
                cardFrame.Content = grid;
                // The card frame becomes the cell's only view, so the frame's margin is the gap
                // between neighbouring cells.
                cell.View = cardFrame;
                return cell;
            }
        }

        private sealed class SnackBarTemplate
        {
            internal object[] parentValues;
            internal DossierTab root;
            public SnackBarTemplate() { }
            /// <summary>
            /// Returns a bare Grid rather than a ViewCell, so this template yields a plain view
            /// instead of a list cell.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    Padding = new Thickness(0d),
                    BackgroundColor = Color.Black
                };

                var messageLabel = new Label
                {
                    TextColor = Color.White,
                    Margin = new Thickness(10d, 8d, 0d, 8d),
                    FontSize = 15d,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // The message comes only from the inherited binding context. If that context has
                // no `SnackBarMessage`, the strip stays empty.
                messageLabel.SetBinding(Label.TextProperty, "SnackBarMessage");

                grid.Children.Add(messageLabel);
                return grid;
            }
        }
    }
}
