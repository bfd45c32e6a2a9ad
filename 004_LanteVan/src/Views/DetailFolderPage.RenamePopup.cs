/*
 * Builds the folder-rename popup view in code. It is a white grid whose four rows hold a header
 * with a title and a close button, a subtitle, a framed text entry, and a row with cancel and
 * rename buttons. LoadDataTemplate creates a fresh tree on each call. Every dynamic part is a
 * binding resolved against whatever BindingContext the popup inherits: the entry edits NewTitle,
 * close and cancel run ClosingDialogCommand, and rename runs RenameFolderCommand. Fixed texts are
 * read once through GetWording while the tree is built.
 */
using LanteVan.Constants;
using Utilities.Components.Helper;
using Utilities.Xaml.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
    public partial class DetailFolderPage : ContentPage
    {
        private sealed partial class RenameFolderPopupTemplate
        {
            internal object LoadDataTemplate()
            {
                // Padding comes from SafeAreaRegulator.SafeThickness and is read once, when the
                // tree is built, so a later change to that value does not reach an existing popup.
                Grid rootGrid = new Grid
                {
                    BackgroundColor = Color.White,
                    Margin = new Thickness(0),
                    Padding = SafeAreaRegulator.SafeThickness,
                };
                // Row heights are 42 for the header, Auto for the subtitle, 45 for the entry and
                // Auto for the buttons, so only the subtitle and button rows grow with their
                // content. The header sets no row and lands in row 0.
                rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(42) });
                rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
                rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // The entry is created before the rest so it can be registered in the name scope
                // right away.
                Entry popUpEntry = new Entry();
                // Attaching the scope to the root grid lets FindByName("PopUpEntry") on this tree
                // return the entry. StyleId gets the same name only when nothing has set it yet.
                NameScope nameScope = new NameScope();
                NameScope.SetNameScope(rootGrid, nameScope);
                ((INameScope)nameScope).RegisterName("PopUpEntry", popUpEntry);
                if (popUpEntry.StyleId == null)
                    popUpEntry.StyleId = "PopUpEntry";

                // The title takes the star column and fills whatever width is left after the fixed
                // 45-unit column that holds the close button.
                Grid headerGrid = new Grid
                {
                    BackgroundColor = UIConstants.LIGHT_GRAY,
                };
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });

                Label titleLabel = new Label
                {
                    Text = GetWording("DetailFolderRenamePopUpTitle"),
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    Margin = new Thickness(5, 0, 0, 0),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 18,
                    MaxLines = 1,
                    VerticalTextAlignment = TextAlignment.Center,
                };
                headerGrid.Children.Add(titleLabel);

                // A margin of 12 inside the 45-wide column and 42-high row leaves the icon about
                // 21 by 18 units (45 − 24, 42 − 24).
                ImageButton closeButton = new ImageButton
                {
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(12),
                    HorizontalOptions = LayoutOptions.End,
                    Source = ImageSource.FromFile("cv_detail_contact_close"),
                };
                Grid.SetColumn(closeButton, 1);
                // This is the same command as the cancel button's, so both ways of leaving the
                // popup behave the same.
                closeButton.SetBinding(ImageButton.CommandProperty, new Binding("ClosingDialogCommand"));
                headerGrid.Children.Add(closeButton);
                rootGrid.Children.Add(headerGrid);

                Label subTitleLabel = new Label
                {
                    Text = GetWording("CarouselProfilDetailPagePopUpCreateFolderSubTitle"),
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    Margin = new Thickness(5, 8, 5, 0),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 12,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.End,
                    VerticalTextAlignment = TextAlignment.End,
                };
                Grid.SetRow(subTitleLabel, 1);
                rootGrid.Children.Add(subTitleLabel);

                Frame entryFrame = new Frame
                {
                    CornerRadius = 0,
                    HasShadow = false,
                    BackgroundColor = Color.White,
                    BorderColor = Color.LightGray,
                    Padding = new Thickness(2, 0),
                    Margin = new Thickness(5, 0, 5, 0),
                };
                Grid.SetRow(entryFrame, 2);
                // Entry.Text binds two-way by default, so as the user types, NewTitle holds the
                // current text.
                popUpEntry.SetBinding(Entry.TextProperty, new Binding("NewTitle"));
                popUpEntry.ClearButtonVisibility = ClearButtonVisibility.WhileEditing;
                popUpEntry.TextColor = UIConstants.CHARCOAL_BLACK;
                popUpEntry.BackgroundColor = Color.White;
                entryFrame.Content = popUpEntry;
                rootGrid.Children.Add(entryFrame);

                // Two equal star columns split the 40-unit button row in half. Cancel has no
                // column set, so it takes column 0.
                Grid buttonsGrid = new Grid
                {
                    Margin = new Thickness(5, 5, 5, 0),
                };
                Grid.SetRow(buttonsGrid, 3);
                buttonsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
                buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                Button cancelButton = new Button
                {
                    Text = GetWording("PopUpSavingAbonnementCancel"),
                    FontSize = 18,
                    BorderColor = UIConstants.CLASSICAL_BLUE,
                    BorderWidth = 1,
                    BackgroundColor = Color.White,
                    TextColor = UIConstants.CLASSICAL_BLUE,
                };
                cancelButton.SetBinding(Button.CommandProperty, new Binding("ClosingDialogCommand"));
                buttonsGrid.Children.Add(cancelButton);

                Button renameButton = new Button
                {
                    Text = GetWording("DetailFolderPopUpRenameOption"),
                    FontSize = 18,
                    BackgroundColor = UIConstants.RASPBERRY_COLOR,
                    TextColor = Color.White,
                };
                Grid.SetColumn(renameButton, 1);
                renameButton.SetBinding(Button.CommandProperty, new Binding("RenameFolderCommand"));
                buttonsGrid.Children.Add(renameButton);
                rootGrid.Children.Add(buttonsGrid);

                return rootGrid;
            }

            /// <summary>
            /// Resolves a wording key through the same markup extension used from XAML, passing no
            /// service provider. Each call creates a new extension.
            /// </summary>
            private static string GetWording(string key)
            {
                return new GetWordingExtension { Text = key }.ProvideValue(null);
            }
        }
    }
}
