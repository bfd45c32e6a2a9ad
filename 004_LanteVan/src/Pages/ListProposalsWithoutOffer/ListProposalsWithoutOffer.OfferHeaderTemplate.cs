/*
 * Builds in code the header placed above the proposals list. It has a section title, a card for
 * the offer and a "propositions" heading. The card shows the offer's label, number, expiry date
 * and status, a row of three action columns, and a link to the offer detail. Data values bind to
 * the header's own binding context. Commands bind through a relative source to the enclosing
 * ListProposalsWithoutOffer page's BindingContext, so their handlers live on the page's view
 * model. Converters are looked up in the application resources when the header is built. In each
 * action column, an enabled button and a greyed one share the same cell, and their visibility
 * bindings decide which one shows.
 */
using LanteVan.Constants;
using Prism.Navigation;
using Utilities.Xaml.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.ListProposalsWithoutOffer
{
    public partial class ListProposalsWithoutOffer : Xamarin.Forms.ContentPage
    {
        #region Templates
        private sealed class OfferHeaderTemplate
        {
            /// <summary>
            /// Returns a new StackLayout on every call, so each header has its own controls and
            /// bindings.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var container = new StackLayout();

                // Wording is resolved once, when the header is built, through the markup extension
                // called with no service provider.
                var titleLabel = new Label
                {
                    Text = GetWording("ListProposalOffreGestionTitle"),
                    Margin = new Thickness(8, 0, 8, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = UIConstants.LIGHT_BLUE,
                    FontAttributes = FontAttributes.Bold
                };
                container.Children.Add(titleLabel);

                // The only padding on the card frame is a 5-unit bottom inset, which leaves room
                // below the detail row.
                var frame = new Frame
                {
                    BackgroundColor = Color.White,
                    HasShadow = true,
                    Margin = new Thickness(5),
                    Padding = new Thickness(0, 0, 0, 5),
                    CornerRadius = 0f
                };

                var card = new StackLayout
                {
                    Margin = new Thickness(10, 5, 10, 0)
                };

                var libelleLabel = new Label
                {
                    FontSize = 16,
                    FontAttributes = FontAttributes.Bold,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                // Tail truncation keeps a long offer label on one line, centred in the card.
                libelleLabel.SetBinding(Label.TextProperty, new Binding("Libelle"));
                card.Children.Add(libelleLabel);

                var infoLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center
                };

                var numberLabel = CreateInfoLabel();
                // The string format prefixes the number. An IdOffre of 12345, for example, shows
                // as "N°12345".
                numberLabel.SetBinding(Label.TextProperty, new Binding("IdOffre", stringFormat: "N°{0}"));
                infoLayout.Children.Add(numberLabel);

                var separatorLabel = CreateInfoLabel();
                separatorLabel.Text = "|";
                infoLayout.Children.Add(separatorLabel);

                var expiryLabel = CreateInfoLabel();
                // The date is formatted as day/month/four-digit year after the "Expire le" prefix.
                expiryLabel.SetBinding(Label.TextProperty, new Binding("DateFin", stringFormat: "Expire le {0:dd/MM/yyyy}"));
                infoLayout.Children.Add(expiryLabel);

                card.Children.Add(infoLayout);

                // The star columns on either side of the auto-width middle column let the two grey
                // lines fill whatever space the status text leaves.
                var statusGrid = new Grid
                {
                    RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    VerticalOptions = LayoutOptions.Center
                };

                var leftLine = new BoxView
                {
                    BackgroundColor = UIConstants.LIGHT_GRAY,
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 1
                };
                // The left line gets no SetColumn call, so it stays in column 0.
                statusGrid.Children.Add(leftLine);

                var statusLabel = new Label
                {
                    Padding = new Thickness(5, 2),
                    FontSize = 14,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
                Grid.SetColumn(statusLabel, 1);
                statusLabel.SetBinding(Label.TextProperty, new Binding("StatutSpecifique"));
                // The converter receives the pipe-separated pair of colours as its parameter and
                // picks one based on StatutOffre. If the resource is missing, FindResource returns
                // null and the binding gets no converter.
                statusLabel.SetBinding(Label.TextColorProperty, new Binding("StatutOffre",
                    converter: (IValueConverter)FindResource("EnumToStringConverter"),
                    converterParameter: "#166fe0|Black"));
                // Same converter as the text colour, with a pair of background shades, so the text
                // and background switch together when StatutOffre changes.
                statusLabel.SetBinding(VisualElement.BackgroundColorProperty, new Binding("StatutOffre",
                    converter: (IValueConverter)FindResource("EnumToStringConverter"),
                    converterParameter: "#ecf3fb|#f0f0f0"));
                statusGrid.Children.Add(statusLabel);

                var rightLine = new BoxView
                {
                    BackgroundColor = UIConstants.LIGHT_GRAY,
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 1
                };
                Grid.SetColumn(rightLine, 2);
                statusGrid.Children.Add(rightLine);

                card.Children.Add(statusGrid);

                // Three equal columns in a 40-unit row, spaced by 5 units, one column per action.
                var actionsGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    RowDefinitions = { new RowDefinition { Height = new GridLength(40) } },
                    VerticalOptions = LayoutOptions.Center,
                    ColumnSpacing = 5
                };

                // Column 0 by default. It is shown only when `Prolongable` is true, and it runs
                // the page's ProlongCommand.
                var prolongButton = CreateActiveButton("ListProposalOffreProlongButton", "Prolongable", "BindingContext.ProlongCommand");
                actionsGrid.Children.Add(prolongButton);

                var prolongDisabledButton = CreateDisabledButton("ListProposalOffreProlongButton");
                // BoolToOppositeConverter shows the greyed twin exactly when `Prolongable` is
                // false, so one prolong button is visible at a time.
                prolongDisabledButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Prolongable",
                    converter: (IValueConverter)FindResource("BoolToOppositeConverter")));
                actionsGrid.Children.Add(prolongDisabledButton);

                var reactivateDisabledButton = CreateDisabledButton("ListProposalOffreReactivateButton");
                Grid.SetColumn(reactivateDisabledButton, 1);
                // The greyed reactivate button has no visibility binding and is always shown. The
                // active buttons added after it in column 1 are drawn on top of it when they are
                // visible.
                reactivateDisabledButton.IsVisible = true;
                actionsGrid.Children.Add(reactivateDisabledButton);

                var reactivateButton = CreateActiveButton("ListProposalOffreReactivateButton", "Reactivable", "BindingContext.ReactivateCommand");
                Grid.SetColumn(reactivateButton, 1);
                // Added after the greyed button, so when `Reactivable` is true it covers that
                // button in the same cell.
                actionsGrid.Children.Add(reactivateButton);

                var suspendButton = CreateActiveButton("ListProposalOffreSuspendButton", "Suspendable", "BindingContext.SuspendCommand");
                // Suspend shares column 1 and is added last. If both `Reactivable` and
                // `Suspendable` are true, it is drawn above the reactivate button.
                Grid.SetColumn(suspendButton, 1);
                actionsGrid.Children.Add(suspendButton);

                var closeButton = CreateActiveButton("ListProposalOffreCloseButton", "Cloturable", "BindingContext.CloturateCommand");
                // Close takes column 2 and runs the page's CloturateCommand when `Cloturable` is
                // true.
                Grid.SetColumn(closeButton, 2);
                actionsGrid.Children.Add(closeButton);

                var closeDisabledButton = CreateDisabledButton("ListProposalOffreCloseButton");
                Grid.SetColumn(closeDisabledButton, 2);
                // The greyed close button is shown exactly when `Cloturable` is false.
                closeDisabledButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Cloturable",
                    converter: (IValueConverter)FindResource("BoolToOppositeConverter")));
                actionsGrid.Children.Add(closeDisabledButton);

                card.Children.Add(actionsGrid);

                var bottomLine = new BoxView
                {
                    HeightRequest = 1,
                    BackgroundColor = UIConstants.LIGHT_GRAY,
                    Margin = new Thickness(0, 5, 0, 0)
                };
                card.Children.Add(bottomLine);

                // The detail row is 30 units high: the label fills the remaining width, and the
                // icon gets a 30-unit column.
                var detailGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = new GridLength(30) }
                    },
                    RowDefinitions = { new RowDefinition { Height = new GridLength(30) } },
                    BackgroundColor = Color.White
                };

                var detailLabel = new Label
                {
                    Text = GetWording("ListProposalOffreGoToDetailOffreButton"),
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                detailGrid.Children.Add(detailLabel);

                var detailIcon = new Image
                {
                    Margin = new Thickness(6),
                    Source = ImageSource.FromFile("proposal_detail_go_to_cv_icon"),
                    Aspect = Aspect.AspectFit,
                    Opacity = 0.8
                };
                Grid.SetColumn(detailIcon, 1);
                detailGrid.Children.Add(detailIcon);

                // A transparent button spans both columns and is added last, so it sits above the
                // label and icon and catches taps anywhere on the row.
                var detailButton = new Button
                {
                    BackgroundColor = Color.Transparent
                };
                Grid.SetColumnSpan(detailButton, 2);
                // Runs the page view model's GoToDetailOffreCommand through the ancestor binding.
                detailButton.SetBinding(Button.CommandProperty, CreatePageBinding("BindingContext.GoToDetailOffreCommand"));
                detailGrid.Children.Add(detailButton);

                card.Children.Add(detailGrid);

                frame.Content = card;
                container.Children.Add(frame);

                // The heading that opens the proposals list placed below this header.
                var proposalsHeaderLabel = new Label
                {
                    Text = GetWording("AcceuilPage.PropositionsHeader"),
                    Margin = new Thickness(8, 10, 8, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    TextColor = UIConstants.LIGHT_BLUE,
                    FontAttributes = FontAttributes.Bold
                };
                container.Children.Add(proposalsHeaderLabel);

                return container;
            }

            /// <summary>
            /// Shared style for the number, separator and expiry labels, so all three stay grey,
            /// 14-point and centred together.
            /// </summary>
            private static Label CreateInfoLabel()
            {
                return new Label
                {
                    FontSize = 14,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    TextColor = Color.Gray,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center
                };
            }

            /// <summary>
            /// The caller supplies the wording key, the boolean path that controls visibility, and
            /// the command path resolved on the page. Example: "Prolongable" and
            /// "BindingContext.ProlongCommand".
            /// </summary>
            private static Button CreateActiveButton(string wordingKey, string visibilityPath, string commandPath)
            {
                var button = new Button
                {
                    Text = GetWording(wordingKey),
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    FontSize = 14,
                    BackgroundColor = Color.White,
                    TextColor = UIConstants.RASPBERRY_COLOR,
                    VerticalOptions = LayoutOptions.Center,
                    BorderColor = UIConstants.RASPBERRY_COLOR,
                    BorderWidth = 1
                };
                button.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
                button.SetBinding(Button.CommandProperty, CreatePageBinding(commandPath));
                return button;
            }

            /// <summary>
            /// Has no bindings and is disabled. Callers decide its visibility, either by binding it
            /// to the opposite of a flag or by leaving it always visible.
            /// </summary>
            private static Button CreateDisabledButton(string wordingKey)
            {
                return new Button
                {
                    Text = GetWording(wordingKey),
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    FontSize = 14,
                    BackgroundColor = Color.Transparent,
                    TextColor = Color.Gray,
                    VerticalOptions = LayoutOptions.Center,
                    BorderColor = Color.LightGray,
                    BorderWidth = 1,
                    IsEnabled = false
                };
            }

            private static Binding CreatePageBinding(string path)
            {
                // FindAncestor walks up from the button to the ListProposalsWithoutOffer page. A
                // path such as "BindingContext.SuspendCommand" is therefore read from the page's
                // view model, not from the header's own context, and it resolves only once the
                // header is inside that page.
                return new Binding(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ListProposalsWithoutOffer)));
            }

            private static string GetWording(string key)
            {
                // Calls the markup extension directly. The null service provider means the wording
                // is fetched once, with no binding to later changes.
                return new GetWordingExtension { Text = key }.ProvideValue(null);
            }

            private static object FindResource(string key)
            {
                object value = null;
                // Returns null when there is no current Application, no resources, or no entry for
                // the key; TryGetValue leaves `value` at null when the key is missing.
                Application.Current?.Resources?.TryGetValue(key, out value);
                return value;
            }
        }
        #endregion
    }
}
