/*
 * Builds in code the content of the home page's consent pop-up: a white three-row grid with a gray
 * title header, a body holding an ignore button, the message and a "see more" link, and a centered
 * accept button. Every text is a wording looked up by key in the configuration service. The
 * buttons and the link bind their commands by path, so the binding context the pop-up content
 * receives must expose ClosePopUpConsentCommand and OpenSeeMoreOnConsentCommand. The page's layout
 * code sets LoadDataTemplate as a DataTemplate's loader, so each template load builds a new tree.
 */
using LanteVan.Constants;
using Utilities.Components.Helper;
using Utilities.Xaml.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.Acceuil
{
    public partial class AcceuilPage : ContentPage
    {
        private sealed class ConsentPopupTemplate
        {
            internal object[] parentValues;
            internal AcceuilPage root;
            /// <summary>
            /// Returns object to fit the DataTemplate loader delegate; each call creates new
            /// controls, and no control is shared between loads.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // This local root shadows the field of the same name; SafeThickness pads 44 on top
                // and 34 at the bottom on tall iOS screens, and zero elsewhere.
                var root = new Grid
                {
                    BackgroundColor = Color.White,
                    Margin = new Thickness(0),
                    Padding = SafeAreaRegulator.SafeThickness,
                    RowSpacing = 0
                };
                // Rows are 42 for the header, auto for the body so the pop-up grows with the
                // message, and 42 for the accept button.
                root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(42) });
                root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(42) });

                var header = new Grid
                {
                    BackgroundColor = UIConstants.LIGHT_GRAY,
                    RowSpacing = 0
                };
                header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                var title = new Label
                {
                    Text = Wording("PopUpConsentUser"),
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    Margin = new Thickness(5, 0, 0, 0),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 16,
                    MaxLines = 1,
                    VerticalTextAlignment = TextAlignment.Center
                };
                header.Children.Add(title);
                // The header grid gets no row set, so it stays in row 0.
                root.Children.Add(header);

                var body = new StackLayout
                {
                    Margin = new Thickness(0, 5),
                    Spacing = 1
                };
                Grid.SetRow(body, 1);

                // Ignore and accept share ClosePopUpConsentCommand and differ only by the
                // parameter string: "False" here, "True" on accept.
                var ignoreButton = new Button
                {
                    Text = Wording("PopUpConsentIgnoreTextButton"),
                    TextColor = UIConstants.LIGHT_BLUE,
                    Margin = new Thickness(5, 8, 5, 0),
                    FontSize = 14,
                    HeightRequest = 20,
                    HorizontalOptions = LayoutOptions.End,
                    BackgroundColor = Color.White,
                    CommandParameter = "False"
                };
                ignoreButton.SetBinding(Button.CommandProperty, new Binding("ClosePopUpConsentCommand"));
                body.Children.Add(ignoreButton);

                var message = new Label
                {
                    Text = Wording("PopUpConsentMessage"),
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    Margin = new Thickness(5, 8, 5, 0),
                    FontSize = 14
                };
                body.Children.Add(message);

                var seeMoreLabel = new Label
                {
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    Margin = new Thickness(5, 8, 5, 2),
                    FontSize = 14
                };
                // A single label of spans keeps the link inline after the first text, separated by
                // one space.
                var formatted = new FormattedString();
                formatted.Spans.Add(new Span { Text = Wording("PopUpConsentMessageSeeMoreFirst") });
                formatted.Spans.Add(new Span { Text = " " });
                var seeMoreSpan = new Span
                {
                    Text = Wording("PopUpConsentMessageSeeMoreSecond"),
                    TextColor = UIConstants.LIGHT_BLUE
                };
                // Only the link span gets the tap recognizer, so the rest of the label does not
                // react to taps.
                var seeMoreTap = new TapGestureRecognizer();
                seeMoreTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenSeeMoreOnConsentCommand"));
                seeMoreSpan.GestureRecognizers.Add(seeMoreTap);
                formatted.Spans.Add(seeMoreSpan);
                seeMoreLabel.FormattedText = formatted;
                body.Children.Add(seeMoreLabel);
                root.Children.Add(body);

                // Horizontal padding is 5 on iOS and 20 on Android; other platforms get
                // default(Thickness), which is zero on every side.
                var acceptButton = new Button
                {
                    Text = Wording("Global.Accept"),
                    FontSize = 18,
                    BackgroundColor = UIConstants.CLASSICAL_BLUE,
                    TextColor = Color.White,
                    HorizontalOptions = LayoutOptions.Center,
                    CommandParameter = "True",
                    Padding = Device.RuntimePlatform == Device.iOS
                        ? new Thickness(5, 0, 5, 0)
                        : Device.RuntimePlatform == Device.Android
                            ? new Thickness(20, 0, 20, 0)
                            : default(Thickness)
                };
                Grid.SetRow(acceptButton, 2);
                acceptButton.SetBinding(Button.CommandProperty, new Binding("ClosePopUpConsentCommand"));
                root.Children.Add(acceptButton);

                return root;
            }

            /// <summary>
            /// Creates a GetWordingExtension with a null service provider, which its ProvideValue
            /// never reads, to fetch the wording for the key.
            /// </summary>
            private static string Wording(string key)
            {
                return new GetWordingExtension { Text = key }.ProvideValue(null);
            }
        }
    }
}
