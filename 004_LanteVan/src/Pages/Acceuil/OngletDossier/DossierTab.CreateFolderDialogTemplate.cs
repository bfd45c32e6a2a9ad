/*
 * Builds, in code, the folder-creation dialog of the folders tab: a gray title bar with a close
 * button, a subtitle, a name entry and a cancel/create button pair, stacked in a four-row grid.
 * Its texts come from wording keys through GetWordingExtension. The entry is bound to NomDossier.
 * Close and cancel both bind to CloseFolderDialogCommand, and create binds to CreateFolderCommand,
 * all resolved on the inherited binding context. The outer grid is padded with the safe-area
 * thickness so the dialog stays clear of device insets.
 */
using LanteVan.Constants;
using Xamarin.Forms;

namespace LanteVan.Pages.Acceuil.OngletDossier
{
    public partial class DossierTab : ContentView
    {
        private sealed partial class CreateFolderDialogTemplate
        {
            internal object[] parentValues;
            internal DossierTab root;
            public CreateFolderDialogTemplate() { }
            internal object LoadDataTemplate()
            {
                // Read once when the template loads; the padding does not follow later changes to
                // SafeAreaRegulator.
                var safeThickness = Utilities.Components.Helper.SafeAreaRegulator.SafeThickness;

                //TitreDialogPopupCreationDossier
                var closeButton = new ImageButton
                {
                    BackgroundColor = UIConstants.LIGHT_GRAY,
                    Margin = new Thickness(12),
                    HorizontalOptions = LayoutOptions.End,
                    Source = "cv_detail_contact_close"
                };
                // Column 1 is the fixed 45-wide column of the title grid, keeping the close icon
                // at the right while the title fills the star column 0.
                Grid.SetColumn(closeButton, 1);
                closeButton.SetBinding(ImageButton.CommandProperty, "CloseFolderDialogCommand");

                var titleGrid = new Grid
                {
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
                            // ProvideValue is called with a null service provider, and its result
                            // is used as the label's text.
                            Text = new Utilities.Xaml.MarkupExtensions.GetWordingExtension {
                                Text = "CarouselProfilDetailPagePopUpCreateFolderTitle"
                            }.ProvideValue(null),
                            TextColor = UIConstants.CHARCOAL_BLACK,
                            Margin = new Thickness(5,0,0,0),
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 18,
                            MaxLines = 1,
                            VerticalTextAlignment = TextAlignment.Center
                        },
                        closeButton
                    }
                };

                //SousTitreDialogPopupCreationDossier
                var subTitleLabel = new Label
                {
                    Text = new Utilities.Xaml.MarkupExtensions.GetWordingExtension {
                        Text = "CarouselProfilDetailPagePopUpCreateFolderSubTitle"
                    }.ProvideValue(null),
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    Margin = new Thickness(5,8,5,0),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 12,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.End,
                    VerticalTextAlignment = TextAlignment.End
                };
                // Row indices place each part in the outer grid: title 0 (default), subtitle 1,
                // name field 2, buttons 3.
                Grid.SetRow(subTitleLabel, 1);

                //Entry pour le nom du dossier
                var folderNameEntry = new Entry
                {
                    Placeholder = new Utilities.Xaml.MarkupExtensions.GetWordingExtension {
                        Text = "AddFolderPlaceHolderText"
                    }.ProvideValue(null),
                    MaxLength = 30,
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    BackgroundColor = Color.White
                };
                // Entry.Text binds two-way by default, so typed characters flow to NomDossier.
                // MaxLength 30 stops input at 30 characters, so NomDossier receives at most that
                // many from typing.
                folderNameEntry.SetBinding(Entry.TextProperty, "NomDossier");

                var folderNameFrame = new Frame
                {
                    CornerRadius=0,
                    HasShadow = false,
                    BackgroundColor = Color.White,
                    BorderColor = Color.LightGray,
                    Padding = new Thickness(2,0),
                    Margin = new Thickness(5,0,5,0),
                    Content = folderNameEntry
                };
                // The 45-high row holds the frame, whose white background and light-gray border
                // outline the entry.
                Grid.SetRow(folderNameFrame, 2);

                //Boutons annuler et confirmer
                var cancelButton = new Button {
                    Text = new Utilities.Xaml.MarkupExtensions.GetWordingExtension {
                        Text = "CarouselProfilDetailPagePopUpReportProfilAnnulerBouton"
                    }.ProvideValue(null),
                    FontSize = 18,
                    BorderColor = UIConstants.CLASSICAL_BLUE,
                    BorderWidth = 1,
                    BackgroundColor = Color.White,
                    TextColor = UIConstants.CLASSICAL_BLUE
                };
                // Cancel shares the close button's command, so both dismiss the dialog the same
                // way.
                cancelButton.SetBinding(Button.CommandProperty, "CloseFolderDialogCommand");

                var createButton = new Button {
                    Text = new Utilities.Xaml.MarkupExtensions.GetWordingExtension {
                        Text = "CarouselProfilDetailPagePopUpCreateFolderButton"
                    }.ProvideValue(null),
                    FontSize = 18,
                    BackgroundColor = UIConstants.RASPBERRY_COLOR,
                    TextColor = Color.White
                };
                // With columns "*" and "2*", the create button gets two thirds of the row's width
                // and cancel one third, which stays in column 0 by default.
                Grid.SetColumn(createButton, 1);
                createButton.SetBinding(Button.CommandProperty, "CreateFolderCommand");

                var buttonsGrid = new Grid
                {
                    Margin = new Thickness(5,5,5,0),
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
                        createButton
                    }
                };
                // Placed in an Auto row, so the outer grid's height follows the 40-high button row
                // plus its top margin of 5.
                Grid.SetRow(buttonsGrid, 3);

                // Fixed rows of 42 and 45 plus two Auto rows make the dialog's height depend on
                // the subtitle and button rows. The safe-area padding is added around all four
                // rows.
                return new Grid
                {
                    BackgroundColor = Color.White,
                    Margin = new Thickness(0),
                    Padding = safeThickness,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("42") },
                        new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") },
                        new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("45") },
                        new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") }
                    },
                    Children =
                    {
                        titleGrid,
                        subTitleLabel,
                        folderNameFrame,
                        buttonsGrid
                    }
                };
            }
        }
    }
}
