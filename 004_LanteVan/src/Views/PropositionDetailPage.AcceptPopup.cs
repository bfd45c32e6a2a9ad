/*
 * Builds the popup for retaining a candidature, using the same four-row layout as the page's
 * reject popup but with a date picker in the input row. The method is static and reads no page
 * state. All behavior goes through bindings resolved against the BindingContext the returned view
 * inherits: the picker edits SelectedDate, close and cancel run CloseAcceptCandidatureCommand, and
 * confirm runs AcceptCandidateCommand. Texts come from GetWording and are fixed when the view is
 * built.
 */
using LanteVan.Constants;
using Utilities.Components.Helper;
using Utilities.Xaml.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
    public partial class PropositionDetailPage : ContentPage
    {
        #region -- Public properties --

        #endregion

        #region -- Constructor --

        #endregion

        #region -- Public virtual methods --

        #endregion


        #region -- Public methods --

        #endregion

        #region -- Private methods --

        #endregion

        #region -- Private helpers --

        private static View CreateAcceptCandidaturePopupContent()
        {
            // Rows are 42 for the header, Auto for the subtitle, 45 for the date input and Auto
            // for the buttons. The header is added without a row and lands in row 0.
            var root = new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(0),
                Padding = SafeAreaRegulator.SafeThickness
            };
            root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(42) });
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var header = new Grid { BackgroundColor = UIConstants.LIGHT_GRAY };
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });

            var titleLabel = new Label
            {
                Text = GetWording("PropositionDetailPagePopUpCandidatureRetainTitle"),
                TextColor = UIConstants.CHARCOAL_BLACK,
                Margin = new Thickness(5, 0, 0, 0),
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                MaxLines = 1,
                VerticalTextAlignment = TextAlignment.Center
            };
            header.Children.Add(titleLabel);

            // A margin of 12 inside the 45-unit column leaves about 21 units of width for the
            // close icon.
            var closeButton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(12),
                HorizontalOptions = LayoutOptions.End,
                Source = "cv_detail_contact_close"
            };
            Grid.SetColumn(closeButton, 1);
            closeButton.SetBinding(ImageButton.CommandProperty, "CloseAcceptCandidatureCommand");
            header.Children.Add(closeButton);
            root.Children.Add(header);

            var subTitleLabel = new Label
            {
                Text = GetWording("PropositionDetailPagePopUpCandidatureRetainSubTitle"),
                TextColor = UIConstants.CHARCOAL_BLACK,
                Margin = new Thickness(5, 8, 5, 0),
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.End
            };
            Grid.SetRow(subTitleLabel, 1);
            root.Children.Add(subTitleLabel);

            var dateFrame = new Frame
            {
                CornerRadius = 0f,
                HasShadow = false,
                BackgroundColor = Color.White,
                BorderColor = Color.LightGray,
                Padding = new Thickness(2, 0),
                Margin = new Thickness(5, 0, 5, 0)
            };
            Grid.SetRow(dateFrame, 2);

            // The picker spans both columns while the icon sits only in the right 30-unit column.
            // The picker therefore covers the full frame width and shares its last 30 units with
            // the icon.
            var dateGrid = new Grid();
            dateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            dateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });

            var dateIcon = new Image
            {
                Source = "default_field_date",
                Margin = new Thickness(0, 5, 10, 5),
                Aspect = Aspect.AspectFit
            };
            Grid.SetColumn(dateIcon, 1);
            dateGrid.Children.Add(dateIcon);

            var datePicker = new DatePicker
            {
                TextColor = UIConstants.CHARCOAL_BLACK,
                BackgroundColor = Color.White
            };
            Grid.SetColumnSpan(datePicker, 2);
            // DatePicker.Date binds two-way by default, so a picked date is written back to
            // SelectedDate.
            datePicker.SetBinding(DatePicker.DateProperty, "SelectedDate");
            dateGrid.Children.Add(datePicker);

            dateFrame.Content = dateGrid;
            root.Children.Add(dateFrame);

            var buttonsGrid = new Grid { Margin = new Thickness(5, 5, 5, 0) };
            Grid.SetRow(buttonsGrid, 3);
            buttonsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // Columns of 1* and 2* split the width left after the default 6-unit column spacing in
            // a 1:2 ratio. For example, a width of 306 gives cancel 100 and confirm 200.
            buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            var cancelButton = new Button
            {
                Text = GetWording("CarouselProfilDetailPagePopUpReportProfilAnnulerBouton"),
                FontSize = 18,
                BorderColor = UIConstants.CLASSICAL_BLUE,
                BorderWidth = 1,
                BackgroundColor = Color.White,
                TextColor = UIConstants.CLASSICAL_BLUE
            };
            // This is the same command as the close icon's, so both ways out of the popup behave
            // the same.
            cancelButton.SetBinding(Button.CommandProperty, "CloseAcceptCandidatureCommand");
            buttonsGrid.Children.Add(cancelButton);

            var confirmButton = new Button
            {
                Text = GetWording("PropositionDetailPagePopUpCandidatureRetainButton"),
                FontSize = 18,
                BackgroundColor = UIConstants.RASPBERRY_COLOR,
                TextColor = Color.White
            };
            Grid.SetColumn(confirmButton, 1);
            // Confirm only fires the command; the chosen date reaches the view model through the
            // SelectedDate binding above, not as a command parameter.
            confirmButton.SetBinding(Button.CommandProperty, "AcceptCandidateCommand");
            buttonsGrid.Children.Add(confirmButton);

            root.Children.Add(buttonsGrid);

            return root;
        }

        /// <summary>
        /// Resolves a wording key through the markup extension used from XAML, passing no service
        /// provider. Each call creates a new extension.
        /// </summary>
        private static string GetWording(string key)
        {
            return new GetWordingExtension { Text = key }.ProvideValue(null);
        }

        #endregion
    }
}
