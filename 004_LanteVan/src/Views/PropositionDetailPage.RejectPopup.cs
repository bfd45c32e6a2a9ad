/*
 * Builds the popup for rejecting a candidature: a header with a title and a close icon, a
 * subtitle, a combo box of rejection reasons, and cancel and reject buttons. The controls that
 * carry bindings are built first, then placed by one nested object initializer. In that
 * initializer, each Children entry written as { view, column, row } calls Grid's Add with that
 * position. The combo box lists ListMotifRejection and binds its selection to
 * SelectedMotifRejection. Close and cancel run CloseRejectCandidatureCommand and reject runs
 * RejectCandidatureCommand, all resolved against the inherited BindingContext.
 */
using LanteVan.Constants;
using Syncfusion.XForms.ComboBox;
using Utilities.Xaml.MarkupExtensions;
using Xamarin.Forms;

namespace LanteVan.Views
{
    public partial class PropositionDetailPage : ContentPage
    {
        /// <summary>
        /// The return type is object, but the value is always the root Grid built below.
        /// </summary>
        private object CreateRejectCandidaturePopupContent()
        {
            var closeImageButton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(12),
                HorizontalOptions = LayoutOptions.End,
                Source = "cv_detail_contact_close"
            };
            // This is the same command as the cancel button's, so both ways out of the popup
            // behave the same.
            closeImageButton.SetBinding(ImageButton.CommandProperty, "CloseRejectCandidatureCommand");

            // Each item is shown by its libelle property. With IsEditableMode false, the user
            // picks from the list instead of typing. The combo box's own border is transparent, so
            // the surrounding frame gives it its outline.
            var comboBox = new SfComboBox
            {
                StyleId = "comboBox2",
                HeightRequest = 40,
                Margin = new Thickness(5,0,0,0),
                SuggestionMode = SuggestionMode.StartsWith,
                Watermark = "Choisir un motif de refus",
                DisplayMemberPath = "libelle",
                IsEditableMode = false,
                IgnoreDiacritic = false,
                BackgroundColor = Color.White,
                TextColor = Color.Black,
                BorderColor = Color.Transparent,
                IndicatorTextColor = Color.Transparent,
                TextSize = 15,
                DropDownTextSize = 13,
                SuggestionBoxPlacement = SuggestionBoxPlacement.Bottom,
            };
            // The reasons shown and the reason picked both live in the view model. The reject
            // command finds the choice in SelectedMotifRejection rather than in a command
            // parameter.
            comboBox.SetBinding(SfComboBox.DataSourceProperty, "ListMotifRejection");
            comboBox.SetBinding(SfComboBox.SelectedItemProperty, "SelectedMotifRejection");

            // The wording key is resolved once here through the XAML markup extension, with no
            // service provider.
            var cancelButton = new Button
            {
                Text = new GetWordingExtension { Text = "CarouselProfilDetailPagePopUpReportProfilAnnulerBouton"}.ProvideValue(null),
                FontSize = 18,
                BorderColor = UIConstants.CLASSICAL_BLUE,
                BorderWidth = 1,
                BackgroundColor = Color.White,
                TextColor = UIConstants.CLASSICAL_BLUE
            };
            cancelButton.SetBinding(Button.CommandProperty, "CloseRejectCandidatureCommand");

            var rejectButton = new Button
            {
                Text = new GetWordingExtension { Text = "PropositionDetailPagePopUpCandidatureRejectButton"}.ProvideValue(null),
                FontSize = 18,
                BackgroundColor = UIConstants.RASPBERRY_COLOR,
                TextColor = Color.White
            };
            // Like the other buttons, it fires its command with no parameter.
            rejectButton.SetBinding(Button.CommandProperty, "RejectCandidatureCommand");

            // Heights of 42 and 45 use the implicit conversion from double to an absolute
            // GridLength. The rows are 42 for the header, Auto for the subtitle, 45 for the combo
            // box and Auto for the buttons.
            return new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(0),
                Padding = Utilities.Components.Helper.SafeAreaRegulator.SafeThickness,
                RowDefinitions =
                {
                    new RowDefinition{ Height=42},
                    new RowDefinition{ Height=GridLength.Auto},
                    new RowDefinition{ Height=45},
                    new RowDefinition{ Height=GridLength.Auto},
                },
                Children =
                {
                    new Grid
                    {
                        // The header has no position and lands in row 0, column 0. Inside it, the
                        // title fills the star column, and the close icon goes by {
                        // closeImageButton, 1, 0 } to column 1, row 0, the fixed 45-unit column.
                        BackgroundColor = UIConstants.LIGHT_GRAY,
                        ColumnDefinitions =
                        {
                            new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star)},
                            new ColumnDefinition{ Width = new GridLength(45)}
                        },
                        Children =
                        {
                            new Label
                            {
                                // With MaxLines 1, a title longer than the star column is cut to
                                // one line.
                                Text = new GetWordingExtension { Text = "PropositionDetailPagePopUpCandidatureRejectTitle"}.ProvideValue(null),
                                TextColor = UIConstants.CHARCOAL_BLACK,
                                Margin = new Thickness(5,0,0,0),
                                FontAttributes = FontAttributes.Bold,
                                FontSize = 18,
                                MaxLines = 1,
                                VerticalTextAlignment = TextAlignment.Center
                            },
                            { closeImageButton, 1, 0 }
                        }
                    },
                    {
                        new Label
                        {
                            // The trailing 0, 1 places this label at column 0, row 1. The next two
                            // entries go to rows 2 and 3 the same way.
                            Text = new GetWordingExtension { Text = "PropositionDetailPagePopUpCandidatureRejectSubTitle"}.ProvideValue(null),
                            TextColor = UIConstants.CHARCOAL_BLACK,
                            Margin = new Thickness(5,8,5,0),
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 12,
                            MaxLines = 1,
                            VerticalOptions = LayoutOptions.End,
                            VerticalTextAlignment = TextAlignment.End,
                        },
                        0, 1
                    },
                    {
                        new Frame
                        {
                            // A square, shadowless frame with a light grey border and 5-unit side
                            // margins lines up with the subtitle's 5-unit side margins.
                            CornerRadius = 0,
                            HasShadow = false,
                            BackgroundColor = Color.White,
                            BorderColor = Color.LightGray,
                            Padding = new Thickness(2,0),
                            Margin = new Thickness(5,0,5,0),
                            Content = comboBox
                        },
                        0, 2
                    },
                    {
                        new Grid
                        {
                            // Star weights 1 and 2 make the reject button twice as wide as cancel:
                            // at 306 units with the default 6-unit spacing, they get 100 and 200.
                            // Cancel has no position and takes column 0; reject goes to column 1,
                            // row 0.
                            Margin = new Thickness(5,5,5,0),
                            RowDefinitions =
                            {
                                new RowDefinition { Height = 40 }
                            },
                            ColumnDefinitions =
                            {
                                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                                new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                            },
                            Children =
                            {
                                cancelButton,
                                { rejectButton, 1, 0 },
                            }
                        },
                        0, 3
                    }
                }
            };
        }
    }
}
