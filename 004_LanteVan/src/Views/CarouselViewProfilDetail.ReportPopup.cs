/*
 * Builds the popup for reporting a profile. It uses the reject-promotion layout (header with title
 * and close button, bold sub header, reason combo box, cancel and send buttons) plus an
 * information label, so it has five rows. Sizes, fonts and alignments come from running strings
 * through the Xamarin.Forms type converters. Wordings are resolved through GetWordingExtension
 * with a XamlServiceProvider. Close and cancel bind CloseReportDialogCommand and send binds
 * ReportUserCommand. The combo box is registered as comboBox2 in a name scope set on the root.
 */
using LanteVan.Constants;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Utilities.Components.Helper;
namespace LanteVan.Views
{
    /// <summary>
    /// Carousel profile detail page partial class.
    /// </summary>
    public partial class CarouselViewProfilDetail : ContentPage
    {
        /// <summary>
        /// Loads the data template.
        /// </summary>
        /// <returns>The data template.</returns>
        internal static object LoadReportTemplate()
        {
            // One provider instance is shared by every wording lookup in this method.
            var serviceProvider = new Xamarin.Forms.Xaml.Internals.XamlServiceProvider();

            var closeImageButton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(12),
                HorizontalOptions = LayoutOptions.End,
                Source = (Xamarin.Forms.ImageSource)new ImageSourceConverter().ConvertFromInvariantString("cv_detail_contact_close"),
            };
            // The string overload binds a path on the inherited binding context, the same as new
            // Binding(path).
            closeImageButton.SetBinding(ImageButton.CommandProperty, "CloseReportDialogCommand");

            // Each reason is shown by its libelle. The watermark uses the same sub title wording
            // that the row 1 label displays.
            var comboBox = new Syncfusion.XForms.ComboBox.SfComboBox
            {
                StyleId = "comboBox2",
                HeightRequest = 40,
                Margin = new Thickness(5,0,0,0),
                SuggestionMode = Syncfusion.XForms.ComboBox.SuggestionMode.StartsWith,
                Watermark = new Utilities.Xaml.MarkupExtensions.GetWordingExtension
                {
                    Text = "CarouselProfilDetailPagePopUpReportProfilSubTitle"
                }.ProvideValue(serviceProvider),
                DisplayMemberPath = "libelle",
                IsEditableMode = false,
                IgnoreDiacritic = false,
                BackgroundColor = Color.White,
                TextColor = Color.Black,
                BorderColor = Color.Transparent,
                IndicatorTextColor = Color.Transparent,
                TextSize = (double)new FontSizeConverter().ConvertFromInvariantString("15"),
                SuggestionBoxPlacement = Syncfusion.XForms.ComboBox.SuggestionBoxPlacement.Bottom
            };
            // Reasons come from ListRaisonSignalement, and the chosen one is bound to
            // SelectedRaisonSignalement.
            comboBox.SetBinding(Syncfusion.XForms.ComboBox.SfComboBox.DataSourceProperty, "ListRaisonSignalement");
            comboBox.SetBinding(Syncfusion.XForms.ComboBox.SfComboBox.SelectedItemProperty, "SelectedRaisonSignalement");

            var cancelButton = new Button
            {
                Text = new Utilities.Xaml.MarkupExtensions.GetWordingExtension
                {
                    Text = "CarouselProfilDetailPagePopUpReportProfilAnnulerBouton"
                }.ProvideValue(serviceProvider),
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("18"),
                BorderColor = UIConstants.CLASSICAL_BLUE,
                BorderWidth = 1,
                BackgroundColor = Color.White,
                TextColor = UIConstants.CLASSICAL_BLUE
            };
            cancelButton.SetBinding(Button.CommandProperty, "CloseReportDialogCommand");

            var sendButton = new Button
            {
                Text = new Utilities.Xaml.MarkupExtensions.GetWordingExtension
                {
                    Text = "CarouselProfilDetailPagePopUpReportProfilEnvoyerBouton"
                }.ProvideValue(serviceProvider),
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("18"),
                BackgroundColor = UIConstants.RASPBERRY_COLOR,
                TextColor = Color.White,
            };
            // Send is the only control bound to ReportUserCommand; close and cancel both use
            // CloseReportDialogCommand.
            sendButton.SetBinding(Button.CommandProperty, "ReportUserCommand");

            // The converters turn strings into values: "42" and "45" become absolute heights,
            // "Auto" sizes to content, "*" is one star and "2*" is two stars. The rows are header,
            // sub header, combo box, information text and buttons. In the Children collection, an
            // entry written as { view, column, row } places that view, and a bare view lands at
            // column 0, row 0.
            var root = new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(0),
                Padding = SafeAreaRegulator.SafeThickness,
                RowDefinitions =
                    {
                        new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("42") },
                        new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") },
                        new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("45") },
                        new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") },
                        new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") },
                    },
                Children =
                    {
                        new Grid
                        {
                            // The header grid takes row 0 by default. Inside it, the title takes
                            // the star column, and the entry { closeImageButton, 1, 0 } puts the
                            // close button in the fixed 45-unit column 1 of row 0.
                            BackgroundColor = UIConstants.LIGHT_GRAY,
                            ColumnDefinitions =
                            {
                                new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") },
                                new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("45") }
                            },
                            Children =
                            {
                                new Label
                                {
                                    Text = new Utilities.Xaml.MarkupExtensions.GetWordingExtension
                                    {
                                        Text = "CarouselProfilDetailPagePopUpReportProfilTitle"
                                    }.ProvideValue(serviceProvider),
                                    TextColor = UIConstants.CHARCOAL_BLACK,
                                    FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold"),
                                    FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("18"),
                                    MaxLines = 1,
                                    VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Center"),
                                    Margin = new Thickness(5,0,0,0)
                                },
                                { closeImageButton, 1, 0 }
                            }
                        },
                        {
                            new Label
                            {
                                // This is the same wording key as the combo box watermark, so the
                                // sub header and the empty combo box show the same text.
                                Text = new Utilities.Xaml.MarkupExtensions.GetWordingExtension
                                {
                                    Text = "CarouselProfilDetailPagePopUpReportProfilSubTitle"
                                }.ProvideValue(serviceProvider),
                                TextColor = UIConstants.CHARCOAL_BLACK,
                                Margin = new Thickness(5, 8, 5, 0),
                                FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold"),
                                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("12"),
                                MaxLines = 1,
                                VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("End"),
                                VerticalOptions = LayoutOptions.End
                            },
                            0, 1
                        },
                        {
                            new Frame
                            {
                                  // A zero corner radius with no shadow gives the combo box a
                                  // flat, square light-gray outline. The frame sits in row 2, the
                                  // 45-unit row.
                                  CornerRadius = 0,
                                  HasShadow = false,
                                  BorderColor = Color.LightGray,
                                  BackgroundColor = Color.White,
                                  Padding = new Thickness(2,0),
                                  Margin = new Thickness(5,0,5,0),
                                  Content = comboBox
                            },
                            0, 2
                        },
                        {
                            new Label
                            {
                                // The information label sets no MaxLines, so its text can wrap and
                                // its Auto row 3 grows with it.
                                Text = new Utilities.Xaml.MarkupExtensions.GetWordingExtension
                                {
                                    Text = "CarouselProfilDetailPagePopUpReportProfilInformationText"
                                }.ProvideValue(serviceProvider),
                                TextColor = UIConstants.CHARCOAL_BLACK,
                                Margin = new Thickness(5, 8, 5, 0),
                                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("15")
                            },
                            0, 3
                        },
                        {
                            new Grid
                            {
                                 // The button grid sits in row 4 and splits its width 1* to 2*.
                                 // For example, 270 units after spacing give cancel 90 and send
                                 // 180. cancelButton, added without coordinates, lands in column
                                 // 0.
                                 Margin = new Thickness(5, 5, 5, 0),
                                 RowDefinitions =
                                 {
                                     new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("40") }
                                 },
                                 ColumnDefinitions =
                                 {
                                     new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") },
                                     new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("2*") }
                                 },
                                 Children =
                                 {
                                     cancelButton,
                                     { sendButton, 1, 0 }
                                 }
                            },
                            0, 4
                        }
                    }
            };

            // The StyleId alone registers no name. Setting a scope on root and registering
            // comboBox2 in it lets a name lookup through that scope reach the combo box.
            var nameScope = new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(root, nameScope);
            ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("comboBox2", comboBox);

            // Typed as object; ExpandableReportView casts it to View.
            return root;
        }
    }
}
