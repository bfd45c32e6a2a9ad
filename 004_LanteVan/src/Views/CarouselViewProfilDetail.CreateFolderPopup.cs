/*
 * Builds in code the popup content for naming and creating a folder. It has a title bar with a
 * close icon, a subtitle, a text entry and a row with Cancel and Create buttons. Every interactive
 * element is wired only by binding path through WithBinding, so the popup works against whatever
 * binding context its host gives it. That context must expose CloseFolderDialogCommand, used by
 * the close icon and Cancel, CreateFolderCommand, and a NomDossier property the entry writes to.
 * Texts come from GetWording keys, except the entry's literal placeholder.
 */
using LanteVan.Constants;
using Utilities.Components.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
	public partial class CarouselViewProfilDetail : ContentPage
	{
        /// <summary>
        /// SetBinding returns nothing, so this sets the binding and hands back the same object for
        /// use inside an object initializer.
        /// </summary>
        private static T WithBinding<T>(T bindable, BindableProperty property, string path) where T : BindableObject
        {
            bindable.SetBinding(property, path);
            return bindable;
        }

        /// <summary>
        /// Each call builds a new view and sets no binding context on it.
        /// </summary>
        internal static View LoadAddToFolderTemplate()
        {
            // Four rows: a 42-unit title bar, an auto-sized subtitle, a 45-unit entry and
            // auto-sized buttons. Children added without coordinates land in row 0, column 0.
            return new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(0),
                Padding = SafeAreaRegulator.SafeThickness,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(42) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(45) },
                    new RowDefinition { Height = GridLength.Auto }
                },
                Children =
                {
                    new Grid
                    {
                        // Title bar with a star-width column for the label at (0,0) and a 45-unit
                        // column for the close icon at (1,0).
                        BackgroundColor = UIConstants.LIGHT_GRAY,
                        ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(45) },
                        },
                        Children =
                        {
                            new Label
                            {
                                // MaxLines 1 keeps a long title on one line inside the
                                // fixed-height bar.
                                Text = GetWording("CarouselProfilDetailPagePopUpCreateFolderTitle"),
                                TextColor = UIConstants.CHARCOAL_BLACK,
                                Margin = new Thickness(5,0,0,0),
                                FontAttributes = FontAttributes.Bold,
                                FontSize = 18,
                                MaxLines = 1,
                                VerticalTextAlignment = TextAlignment.Center
                            },
                            {
                                WithBinding(new ImageButton
                                {
                                    BackgroundColor = Color.Transparent,
                                    Margin = new Thickness(12),
                                    HorizontalOptions = Xamarin.Forms.LayoutOptions.End,
                                    Source = "cv_detail_contact_close"
                                }, ImageButton.CommandProperty, "CloseFolderDialogCommand"),
                                1, 0
                            }
                        }
                    },
                    {
                        new Label
                        {
                            // Pinned to the bottom of its auto-sized row, just above the entry.
                            Text = GetWording("CarouselProfilDetailPagePopUpCreateFolderSubTitle"),
                            TextColor = UIConstants.CHARCOAL_BLACK,
                            Margin = new Thickness(5,8,5,0),
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 12,
                            MaxLines = 1,
                            VerticalOptions = Xamarin.Forms.LayoutOptions.End,
                            VerticalTextAlignment = TextAlignment.End
                        },
                        0, 1
                    },
                    {
                        new Frame
                        {
                            // The Frame draws the border around the Entry. MaxLength 30 caps how
                            // many characters can be typed as the folder name.
                            CornerRadius = 0,
                            HasShadow = false,
                            BackgroundColor = Color.White,
                            BorderColor = Color.LightGray,
                            Padding = new Thickness(2,0),
                            Margin = new Thickness(5,0,5,0),
                            Content = WithBinding(new Entry
                            {
                                Placeholder = "Nom du dossier",
                                TextColor = UIConstants.CHARCOAL_BLACK,
                                BackgroundColor = Color.White,
                                MaxLength = 30
                            }, Entry.TextProperty, "NomDossier")
                        },
                        0, 2
                    },
                    {
                        new Grid
                        {
                            // Star widths 1 and 2 give Cancel, at (0,0), one third of the row and
                            // Create, at (1,0), two thirds.
                            Margin = new Thickness(5,5,5,0),
                            RowDefinitions =
                            {
                                new RowDefinition {Height = new GridLength(40) }
                            },
                            ColumnDefinitions=
                            {
                                new ColumnDefinition {Width=new GridLength(1, GridUnitType.Star) },
                                new ColumnDefinition {Width=new GridLength(2, GridUnitType.Star) }
                            },
                            Children =
                            {
                                WithBinding(new Button
                                {
                                    Text = GetWording("CarouselProfilDetailPagePopUpReportProfilAnnulerBouton"),
                                    BorderColor = UIConstants.CLASSICAL_BLUE,
                                    BorderWidth = 1,
                                    BackgroundColor=Color.White,
                                    FontSize = 18,
                                    TextColor = UIConstants.CLASSICAL_BLUE
                                }, Button.CommandProperty, "CloseFolderDialogCommand"),
                                {
                                    WithBinding(new Button
                                    {
                                        Text = GetWording("CarouselProfilDetailPagePopUpCreateFolderButton"),
                                        FontSize = 18,
                                        BackgroundColor = UIConstants.RASPBERRY_COLOR,
                                        TextColor = Color.White
                                    }, Button.CommandProperty, "CreateFolderCommand"),
                                    1, 0
                                }
                            }

                        },
                        0, 3
                    }

                }
            };
        }
    }
}
