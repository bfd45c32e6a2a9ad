/*
 * Builds the popup for rejecting a promoted profile, entirely in code. It is a white grid padded
 * by SafeAreaRegulator.SafeThickness, with a header (title and close button), a bold sub header, a
 * combo box for the refusal reason and a cancel/send button row. Wordings are resolved once
 * through GetWording when the popup is built. Every binding is a relative path, so it resolves
 * against the binding context the host view gives the popup. The close and cancel controls both
 * bind CancelRejectProfil, and send binds SendRejectPromotionCommand.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism;
using Prism.Ioc;
using Syncfusion.XForms.ComboBox;
using Utilities.Components.Helper;
using Utilities.Xaml.MarkupExtensions;
using LanteVan.Constants;
using LanteVan.ViewModels;

namespace LanteVan.Views
{
    public partial class CarouselViewProfilDetail : ContentPage
    {
        /// <summary>
        /// Resolves a wording key from plain code through the markup extension. It passes null as
        /// the service provider, whereas the report popup passes a XamlServiceProvider.
        /// </summary>
        private static string GetWording(string key)
        {
            return new GetWordingExtension { Text = key }.ProvideValue(null);
        }

        /// <summary>
        /// Static and typed as object; RejectPromotionPopup casts the returned grid to View and
        /// uses it as its content.
        /// </summary>
        internal static object LoadRejectPromotionPopUpTemplate()
        {
            var rootGrid = new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(0),
                Padding = SafeAreaRegulator.SafeThickness
            };
            // Rows, top to bottom: a 42-unit header, an auto-sized sub header, a 45-unit combo box
            // row and an auto-sized button row.
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(42) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Header
            var headerGrid = new Grid
            {
                BackgroundColor = UIConstants.LIGHT_GRAY
            };
            // The title keeps the default column 0 and row 0, so it takes the star width. The
            // close button is moved into the fixed 45-unit column 1.
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });

            var titleLabel = new Label
            {
                Text = GetWording("PropositionDetailPagePopUpCandidatureRejectTitle"),
                TextColor = UIConstants.CHARCOAL_BLACK,
                Margin = new Thickness(5, 0, 0, 0),
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                MaxLines = 1,
                VerticalTextAlignment = TextAlignment.Center
            };
            headerGrid.Children.Add(titleLabel);

            var closeButton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(12),
                HorizontalOptions = LayoutOptions.End,
                Source = ImageSource.FromFile("cv_detail_contact_close")
            };
            Grid.SetColumn(closeButton, 1);
            // Closing and cancelling share CancelRejectProfil, so both ways of dismissing run the
            // same command.
            closeButton.SetBinding(ImageButton.CommandProperty, new Binding("CancelRejectProfil"));
            headerGrid.Children.Add(closeButton);

            rootGrid.Children.Add(headerGrid);

            // Sub header
            var subHeaderLabel = new Label
            {
                Text = GetWording("CarouselProfilDetailPagePromotedProfilPopUpRejectSubHeader"),
                TextColor = UIConstants.CHARCOAL_BLACK,
                Margin = new Thickness(5, 8, 5, 0),
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.End
            };
            Grid.SetRow(subHeaderLabel, 1);
            rootGrid.Children.Add(subHeaderLabel);

            // Refusal reason
            var reasonComboBox = new SfComboBox
            {
                StyleId = "comboBox2",
                HeightRequest = 40,
                Margin = new Thickness(5, 0, 0, 0),
                SuggestionMode = SuggestionMode.StartsWith,
                Watermark = "Choisir un motif de refus",
                DisplayMemberPath = "libelleLong",
                IsEditableMode = false,
                IgnoreDiacritic = false,
                BackgroundColor = Color.White,
                TextColor = Color.Black,
                BorderColor = Color.Transparent,
                IndicatorTextColor = Color.Transparent,
                TextSize = 15,
                SuggestionBoxPlacement = SuggestionBoxPlacement.Bottom
            };
            // Items come from ListeMotifsRefusProfil, and the selection is bound to
            // SelectedRaisonRefusPDP.
            reasonComboBox.SetBinding(SfComboBox.DataSourceProperty, new Binding("ListeMotifsRefusProfil"));
            reasonComboBox.SetBinding(SfComboBox.SelectedItemProperty, new Binding("SelectedRaisonRefusPDP"));

            // The frame draws a square light-gray outline around the combo box, whose own border
            // and indicator are transparent.
            var reasonFrame = new Frame
            {
                CornerRadius = 0f,
                BackgroundColor = Color.White,
                HasShadow = false,
                BorderColor = Color.LightGray,
                Padding = new Thickness(2, 0),
                Margin = new Thickness(5, 0, 5, 0),
                Content = reasonComboBox
            };
            Grid.SetRow(reasonFrame, 2);
            rootGrid.Children.Add(reasonFrame);

            // Buttons
            var buttonsGrid = new Grid
            {
                Margin = new Thickness(5, 5, 5, 0)
            };
            Grid.SetRow(buttonsGrid, 3);
            buttonsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // With columns of 1* and 2*, cancel gets one third of the remaining width and send two
            // thirds. For example, 300 units left after spacing give 100 and 200.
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
            cancelButton.SetBinding(Button.CommandProperty, new Binding("CancelRejectProfil"));
            buttonsGrid.Children.Add(cancelButton);

            var sendButton = new Button
            {
                Text = GetWording("CarouselProfilDetailPagePopUpReportProfilEnvoyerBouton"),
                FontSize = 18,
                BackgroundColor = UIConstants.RASPBERRY_COLOR,
                TextColor = Color.White
            };
            Grid.SetColumn(sendButton, 1);
            // Send is the only control bound to SendRejectPromotionCommand.
            sendButton.SetBinding(Button.CommandProperty, new Binding("SendRejectPromotionCommand"));
            buttonsGrid.Children.Add(sendButton);

            rootGrid.Children.Add(buttonsGrid);

            // The caller owns the returned grid; each call builds a new tree.
            return rootGrid;
        }
    }
}
