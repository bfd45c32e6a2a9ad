/*
 * Builds the row view for one profile in the folder detail list: a ViewCell holding a shadowed
 * Frame with a five-row grid. The rows stack a header (selection button, title, availability,
 * update date or contacted badge), the profile's folders, a catch phrase, skills, and a footer
 * with availability and contact icons. Almost every value is bound against the cell's binding
 * context. The selection command is found through a named element and the converters through
 * resource lookups. Both lookups walk parentValues, so that array must be filled before
 * LoadDataTemplate runs.
 */
using LanteVan.Constants;
using LanteVan.Views.Components;
using LanteVan.Views.Components.FlexFolderList;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanteVan.Views
{
    public partial class DetailFolderPage : ContentPage
    {
        private sealed partial class ProfilCardTemplate
        {
            /// <summary>
            /// FindByName and FindResource search these objects in array order, and earlier entries
            /// win. LoadDataTemplate reaches the array through those helpers, so if it is still
            /// null the foreach throws a NullReferenceException.
            /// </summary>
            internal object[] parentValues;

            /// <summary>
            /// Each call returns a new cell with its own controls. Its bindings resolve once the
            /// list assigns the cell's binding context.
            /// </summary>
            internal object LoadDataTemplate ()
            {
                ViewCell cell = new ViewCell ();

                Frame card = new Frame ();
                // The 6-unit bottom margin separates consecutive cards.
                card.Margin = new Thickness (0, 0, 0, 6);
                card.Padding = new Thickness (10, 10, 10, 10);
                card.BackgroundColor = Color.White;
                card.CornerRadius = 0f;
                card.HasShadow = true;

                Grid cardGrid = new Grid ();
                cardGrid.ColumnSpacing = 0;
                // Row 0 is fixed at 20 units for the header, and rows 1 to 4 size to their
                // content. This lets the hidden folder, catch-phrase and skill sections give up
                // their content height.
                cardGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (20) });
                cardGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
                cardGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
                cardGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
                cardGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Auto });
                cardGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });

                Grid headerGrid = new Grid ();
                headerGrid.RowSpacing = 0;
                headerGrid.ColumnSpacing = 0;
                headerGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (20) });
                // Columns hold, in order: 35 units for the selection button, the star width for
                // title and availability, 20 units for the update icon, and Auto for the date
                // text.
                headerGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (35) });
                headerGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
                headerGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (20) });
                headerGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Auto });

                ImageButton selectionButton = new ImageButton ();
                Grid.SetRowSpan (selectionButton, 2);
                // FallbackValue supplies the unselected image whenever SelectedStateImage cannot
                // be resolved on the binding context.
                selectionButton.SetBinding (ImageButton.SourceProperty, new Binding ("SelectedStateImage") {
                    FallbackValue = "dashboard_cv_selection_unselected"
                });
                selectionButton.BackgroundColor = Color.White;
                selectionButton.Aspect = Aspect.AspectFit;
                selectionButton.VerticalOptions = LayoutOptions.Center;
                selectionButton.HorizontalOptions = LayoutOptions.Start;
                // The command comes from the BindingContext of the element named ContainerPage,
                // found through parentValues. The "." parameter binding on the next line passes
                // the row's whole profile item, so a single page-level command serves every row.
                selectionButton.SetBinding (ImageButton.CommandProperty, new Binding ("BindingContext.AddRemoveSelectionCommand", source: FindByName ("ContainerPage")));
                selectionButton.SetBinding (ImageButton.CommandParameterProperty, new Binding ("."));
                headerGrid.Children.Add (selectionButton);

                Image updateDateIcon = new Image ();
                // The icon and the date text bind AlreadyContacted through the resource named
                // BoolToOppositeConverter. contactedLabel below binds the same flag with no
                // converter and covers the same columns 2 and 3.
                updateDateIcon.SetBinding (VisualElement.IsVisibleProperty, new Binding ("AlreadyContacted", converter: (IValueConverter)FindResource ("BoolToOppositeConverter")));
                Grid.SetColumn (updateDateIcon, 2);
                updateDateIcon.Margin = new Thickness (3);
                updateDateIcon.Aspect = Aspect.AspectFit;
                updateDateIcon.VerticalOptions = LayoutOptions.Start;
                updateDateIcon.Source = "offer_detail_update_date";
                updateDateIcon.BackgroundColor = Color.Transparent;
                headerGrid.Children.Add (updateDateIcon);

                Label updateDateLabel = new Label ();
                updateDateLabel.SetBinding (VisualElement.IsVisibleProperty, new Binding ("AlreadyContacted", converter: (IValueConverter)FindResource ("BoolToOppositeConverter")));
                Grid.SetColumn (updateDateLabel, 3);
                updateDateLabel.SetBinding (Label.TextProperty, new Binding ("DateSinceUpdate"));
                updateDateLabel.Margin = new Thickness (2);
                headerGrid.Children.Add (updateDateLabel);

                Label contactedLabel = new Label ();
                contactedLabel.SetBinding (VisualElement.IsVisibleProperty, new Binding ("AlreadyContacted"));
                Grid.SetColumn (contactedLabel, 2);
                Grid.SetColumnSpan (contactedLabel, 2);
                contactedLabel.Text = "DÉJÀ CONTACTÉ(E)";
                contactedLabel.TextColor = UIConstants.CLASSICAL_BLUE;
                contactedLabel.FontSize = 11;
                contactedLabel.Padding = new Thickness (5, 4);
                contactedLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
                contactedLabel.VerticalTextAlignment = TextAlignment.Center;
                contactedLabel.BackgroundColor = UIConstants.PALE_BLUE;
                contactedLabel.FontAttributes = FontAttributes.Bold;
                headerGrid.Children.Add (contactedLabel);

                Label titleLabel = new Label ();
                Grid.SetColumn (titleLabel, 1);
                titleLabel.TextColor = UIConstants.CLASSICAL_BLUE;
                titleLabel.FontSize = 15;
                titleLabel.FontAttributes = FontAttributes.Bold;
                titleLabel.VerticalOptions = LayoutOptions.Start;
                titleLabel.VerticalTextAlignment = TextAlignment.Start;
                titleLabel.BackgroundColor = Color.Transparent;
                titleLabel.SetBinding (Label.TextProperty, new Binding ("Title"));
                // Tail truncation keeps a long title on one line ending in an ellipsis inside the
                // fixed-height header row.
                titleLabel.LineBreakMode = LineBreakMode.TailTruncation;
                headerGrid.Children.Add (titleLabel);

                Label disponibilityLabel = new Label ();
                Grid.SetColumn (disponibilityLabel, 1);
                Grid.SetRow (disponibilityLabel, 1);
                disponibilityLabel.SetBinding (Label.TextProperty, new Binding ("DisponibilityLabel"));
                disponibilityLabel.FontSize = 12;
                disponibilityLabel.BackgroundColor = Color.Transparent;
                disponibilityLabel.TextColor = Color.Black;
                headerGrid.Children.Add (disponibilityLabel);

                cardGrid.Children.Add (headerGrid);

                StackLayout foldersLayout = new StackLayout ();
                Grid.SetRow (foldersLayout, 1);
                foldersLayout.Padding = new Thickness (0, 0);
                foldersLayout.Margin = new Thickness (0);
                foldersLayout.BackgroundColor = Color.Transparent;
                // Visibility of the whole folder section follows SubElementRecrutement through the
                // ListNotEmptyToBoolConverter resource. It is the same list the container below
                // displays.
                foldersLayout.SetBinding (VisualElement.IsVisibleProperty, new Binding ("SubElementRecrutement", converter: (IValueConverter)FindResource ("ListNotEmptyToBoolConverter")));

                FlexFolderContainer folderContainer = new FlexFolderContainer ();
                // Folders are display-only here. The carousel detail's folder template sets
                // CanAddOrDeleteFolders to true and wires add and remove commands.
                folderContainer.CanAddOrDeleteFolders = false;
                folderContainer.SetBinding (FlexFolderContainer.ItemsSourceProperty, new Binding ("SubElementRecrutement"));
                folderContainer.BackgroundColor = Color.Transparent;
                foldersLayout.Children.Add (folderContainer);
                cardGrid.Children.Add (foldersLayout);

                Label catchPhraseLabel = new Label ();
                Grid.SetRow (catchPhraseLabel, 2);
                catchPhraseLabel.Margin = new Thickness (1, 0, 0, 0);
                catchPhraseLabel.FontSize = 13;
                catchPhraseLabel.TextColor = UIConstants.CHARCOAL_BLACK;
                catchPhraseLabel.SetBinding (Label.TextProperty, new Binding ("CatchPhrase"));
                // At most four lines of the catch phrase are shown, and the label is hidden
                // whenever CatchPhraseExists is false.
                catchPhraseLabel.MaxLines = 4;
                catchPhraseLabel.SetBinding (VisualElement.IsVisibleProperty, new Binding ("CatchPhraseExists"));
                cardGrid.Children.Add (catchPhraseLabel);

                StackLayout skillsLayout = new StackLayout ();
                Grid.SetRow (skillsLayout, 3);
                // The skills section is shown only while HasSkills is true.
                skillsLayout.SetBinding (VisualElement.IsVisibleProperty, new Binding ("HasSkills"));

                FlexLabelContainer skillsContainer = new FlexLabelContainer ();
                Grid.SetRow (skillsContainer, 2);
                skillsContainer.SetBinding (FlexLabelContainer.ItemsSourceProperty, new Binding ("Skills"));
                skillsContainer.BackgroundColor = Color.Transparent;
                skillsLayout.Children.Add (skillsContainer);
                cardGrid.Children.Add (skillsLayout);

                Grid footerGrid = new Grid ();
                Grid.SetRow (footerGrid, 4);
                footerGrid.RowSpacing = 0;
                // The footer has two 15-unit rows with no spacing, a title above a value. Its
                // columns are star, 1 and star, so the availability half and the contact half
                // split the width evenly around a 1-unit divider.
                footerGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (15) });
                footerGrid.RowDefinitions.Add (new RowDefinition { Height = new GridLength (15) });
                footerGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
                footerGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = new GridLength (1) });
                footerGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });

                Label disponibilityTitleLabel = new Label ();
                disponibilityTitleLabel.Text = "Disponibilité";
                disponibilityTitleLabel.FontSize = 10;
                disponibilityTitleLabel.TextColor = UIConstants.CHARCOAL_BLACK;
                Grid.SetRow (disponibilityTitleLabel, 0);
                Grid.SetColumn (disponibilityTitleLabel, 0);
                disponibilityTitleLabel.VerticalOptions = LayoutOptions.Center;
                disponibilityTitleLabel.VerticalTextAlignment = TextAlignment.Center;
                disponibilityTitleLabel.HorizontalOptions = LayoutOptions.Center;
                disponibilityTitleLabel.HorizontalTextAlignment = TextAlignment.Center;
                footerGrid.Children.Add (disponibilityTitleLabel);

                Label disponibilityValueLabel = new Label ();
                disponibilityValueLabel.SetBinding (Label.TextProperty, new Binding ("DisponibilityLabelShort"));
                disponibilityValueLabel.FontSize = 10;
                disponibilityValueLabel.FontAttributes = FontAttributes.Bold;
                disponibilityValueLabel.TextColor = UIConstants.CHARCOAL_BLACK;
                Grid.SetRow (disponibilityValueLabel, 1);
                Grid.SetColumn (disponibilityValueLabel, 0);
                disponibilityValueLabel.VerticalOptions = LayoutOptions.Center;
                disponibilityValueLabel.VerticalTextAlignment = TextAlignment.Center;
                disponibilityValueLabel.HorizontalOptions = LayoutOptions.Center;
                disponibilityValueLabel.HorizontalTextAlignment = TextAlignment.Center;
                footerGrid.Children.Add (disponibilityValueLabel);

                BoxView separator = new BoxView ();
                Grid.SetColumn (separator, 1);
                Grid.SetRowSpan (separator, 2);
                // The divider spans both rows, 30 units with no row spacing, and its 2-unit top
                // and bottom margins leave a 26-unit line.
                separator.Margin = new Thickness (0, 2);
                separator.WidthRequest = 1;
                separator.BackgroundColor = Color.LightGray;
                footerGrid.Children.Add (separator);

                Label contactTitleLabel = new Label ();
                contactTitleLabel.Text = "Contact";
                contactTitleLabel.FontSize = 10;
                contactTitleLabel.TextColor = UIConstants.CHARCOAL_BLACK;
                Grid.SetRow (contactTitleLabel, 0);
                Grid.SetColumn (contactTitleLabel, 2);
                contactTitleLabel.VerticalOptions = LayoutOptions.Center;
                contactTitleLabel.VerticalTextAlignment = TextAlignment.Center;
                contactTitleLabel.HorizontalOptions = LayoutOptions.Center;
                contactTitleLabel.HorizontalTextAlignment = TextAlignment.Center;
                footerGrid.Children.Add (contactTitleLabel);

                StackLayout contactIconsLayout = new StackLayout ();
                contactIconsLayout.Orientation = StackOrientation.Horizontal;
                Grid.SetRow (contactIconsLayout, 1);
                contactIconsLayout.HorizontalOptions = LayoutOptions.Center;
                // The icon strip is drawn at 70% opacity. The proposal icon is always present; the
                // mail and phone icons appear only when HasMail and HasTelephone are true.
                contactIconsLayout.Opacity = 0.7d;
                Grid.SetColumn (contactIconsLayout, 2);
                contactIconsLayout.Spacing = 4;

                Image proposalIcon = new Image ();
                proposalIcon.Source = "dashboard_cv_selection_contact_proposal";
                proposalIcon.Aspect = Aspect.AspectFit;
                proposalIcon.HeightRequest = 12;
                contactIconsLayout.Children.Add (proposalIcon);

                Image mailIcon = new Image ();
                mailIcon.Source = "dashboard_cv_selection_contact_mail";
                mailIcon.SetBinding (VisualElement.IsVisibleProperty, new Binding ("HasMail"));
                mailIcon.Aspect = Aspect.AspectFit;
                mailIcon.HeightRequest = 12;
                contactIconsLayout.Children.Add (mailIcon);

                Image phoneIcon = new Image ();
                phoneIcon.Source = "dashboard_cv_selection_contact_phone";
                phoneIcon.SetBinding (VisualElement.IsVisibleProperty, new Binding ("HasTelephone"));
                phoneIcon.Aspect = Aspect.AspectFit;
                phoneIcon.HeightRequest = 12;
                contactIconsLayout.Children.Add (phoneIcon);

                footerGrid.Children.Add (contactIconsLayout);
                cardGrid.Children.Add (footerGrid);

                card.Content = cardGrid;
                cell.View = card;
                return cell;
            }

            /// <summary>
            /// Returns the first non-null match for name among the name scopes attached to
            /// parentValues, in array order. Entries that are not BindableObject, or have no scope,
            /// are skipped. Returns null when nothing matches.
            /// </summary>
            private object FindByName (string name)
            {
                foreach (object parent in parentValues)
                {
                    if (parent is BindableObject bindable)
                    {
                        INameScope scope = NameScope.GetNameScope (bindable);
                        object found = scope?.FindByName (name);
                        if (found != null)
                            return found;
                    }
                }
                return null;
            }

            /// <summary>
            /// Checks each VisualElement's own Resources in array order and returns the first hit.
            /// </summary>
            private object FindResource (string key)
            {
                foreach (object parent in parentValues)
                {
                    if (parent is VisualElement provider
                        && provider.Resources.TryGetValue (key, out object value))
                        return value;
                }
                // Only when no entry has the key does it fall back to the application dictionary,
                // whose indexer throws KeyNotFoundException if the key is missing there too.
                return Application.Current.Resources[key];
            }
        }
    }
}
