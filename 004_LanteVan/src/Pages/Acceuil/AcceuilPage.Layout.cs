/*
 * Builds the home page in code rather than XAML. A root grid gives one third of the height to the
 * header, with its menu button and tappable search shortcut, and two thirds to a three-tab view.
 * Two Syncfusion pop-ups, one for consent and one for the menu, sit in the same grid and get their
 * content from template loaders. Controls needed later are kept in fields and registered by name
 * in the page's name scope. The methods after the layout restyle the tab headers so that one tab
 * shows as selected.
 */
using System;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.PopupLayout;
using Syncfusion.XForms.TabView;

namespace LanteVan.Pages.Acceuil
{
    public partial class AcceuilPage : ContentPage
    {
        /// <summary>
        /// The consent pop-up opens and closes through the IsPopUpConsentOpen binding; popUp below
        /// is the menu pop-up.
        /// </summary>
        private SfPopupLayout popupLayou;
        private SfPopupLayout popUp;
        private Label IsNavigationBackEnabled;
        private ImageButton ButtonSeeAll;
        private Label recrutezLabel;
        private Image ImageResearch;
        private Label LabelOngletRecherche;
        private LanteVan.Pages.Acceuil.OngletRecherche.Recherche OngletRecherche;
        private Image ImageSelection;
        private Label LabelOngletSelection;
        private LanteVan.Pages.Acceuil.OngletDossier.DossierTab OngletDossier;
        private Image ImageProposition;
        private Label LabelOngletPropositions;
        private LanteVan.Pages.Acceuil.OngletProposition.PropositionTab OngletProposition;

        #region Layout

        /// <summary>
        /// Creates every control the fields hold, so it must run before any handler or tab method
        /// touches them; it also turns on Prism view model autowiring, hides the navigation bar and
        /// applies the iOS safe area.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "écran d'acceuil";
            ViewModelLocator.SetAutowireViewModel(this, true);
            NavigationPage.SetHasNavigationBar(this, false);
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);

            var rootGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(2, GridUnitType.Star) }
                }
            };

            // Consent pop-up
            popupLayou = new SfPopupLayout
            {
                StyleId = "popupLayou",
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                RelativePosition = RelativePosition.AlignTop,
                ClosePopupOnBackButtonPressed = false
            };
            Grid.SetRow(popupLayou, 1);
            popupLayou.SetBinding(SfPopupLayout.IsOpenProperty, "IsPopUpConsentOpen");
            popupLayou.Closing += popupLayou_Closing;

            var consentPopupView = new PopupView
            {
                ShowHeader = false,
                ShowFooter = false,
                AutoSizeMode = AutoSizeMode.Height,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StartY = 10000,
                BackgroundColor = Color.Transparent,
                AnimationMode = AnimationMode.None,
                InputTransparent = true,
                IsFullScreen = false,
                PopupStyle = new PopupStyle
                {
                    BorderColor = Color.Transparent,
                    BorderThickness = 0,
                    CornerRadius = 0
                }
            };
            var consentTemplate = new DataTemplate();
            var consentTemplateLoader = new ConsentPopupTemplate
            {
                parentValues = new object[] { consentTemplate, consentPopupView, popupLayou, rootGrid, this },
                root = this
            };
            ((IDataTemplate)consentTemplate).LoadTemplate = consentTemplateLoader.LoadDataTemplate;
            consentPopupView.ContentTemplate = consentTemplate;
            popupLayou.PopupView = consentPopupView;
            rootGrid.Children.Add(popupLayou);

            // Menu pop-up
            popUp = new SfPopupLayout
            {
                StyleId = "popUp",
                IsOpen = false
            };
            popUp.Opened += popUp_Opened;
            popUp.Closed += popUp_Closed;

            var menuPopupView = new PopupView
            {
                HeightRequest = 105,
                WidthRequest = 210,
                ShowHeader = false,
                ShowFooter = false,
                AnimationMode = AnimationMode.None,
                BackgroundColor = Color.Transparent,
                PopupStyle = new PopupStyle
                {
                    BorderThickness = 0,
                    HasShadow = true
                }
            };
            var menuTemplate = new DataTemplate();
            var menuTemplateLoader = new MenuPopupTemplate
            {
                parentValues = new object[] { menuTemplate, menuPopupView, popUp, rootGrid, this },
                root = this
            };
            ((IDataTemplate)menuTemplate).LoadTemplate = menuTemplateLoader.LoadDataTemplate;
            menuPopupView.ContentTemplate = menuTemplate;
            popUp.PopupView = menuPopupView;
            rootGrid.Children.Add(popUp);

            IsNavigationBackEnabled = new Label
            {
                StyleId = "IsNavigationBackEnabled",
                Text = "",
                IsVisible = false
            };
            IsNavigationBackEnabled.SetBinding(IsEnabledProperty, "IsNavigationBackEnabled");
            rootGrid.Children.Add(IsNavigationBackEnabled);

            // Header
            var headerGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(4, GridUnitType.Star) }
                }
            };

            var headerBackground = new Image
            {
                Aspect = Aspect.AspectFill,
                Scale = 1.1,
                Source = "dashboard_small_header_background_image"
            };
            Grid.SetRowSpan(headerBackground, 3);
            headerGrid.Children.Add(headerBackground);

            var menuStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 9, 0, 9),
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            ButtonSeeAll = new ImageButton
            {
                StyleId = "ButtonSeeAll",
                HeightRequest = 20,
                WidthRequest = 20,
                Source = "white_dots_menu",
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(0, 0, 10, 0),
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            ButtonSeeAll.Clicked += ButtonSeeAll_Clicked;
            menuStack.Children.Add(ButtonSeeAll);
            headerGrid.Children.Add(menuStack);

            var searchGrid = new Grid
            {
                VerticalOptions = LayoutOptions.End,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            Grid.SetRow(searchGrid, 1);
            var searchTap = new TapGestureRecognizer();
            searchTap.SetBinding(TapGestureRecognizer.CommandProperty, "NavigateToSearchPageCommand");
            searchGrid.GestureRecognizers.Add(searchTap);

            recrutezLabel = new Label
            {
                StyleId = "recrutezLabel",
                Text = "RECRUTEZ",
                FontSize = 20,
                TextColor = Color.White,
                CharacterSpacing = 0.5,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            searchGrid.Children.Add(recrutezLabel);

            var subtitleLabel = new Label
            {
                Text = "Trouvez et contactez rapidement un candidat",
                FontSize = 13,
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(subtitleLabel, 1);
            searchGrid.Children.Add(subtitleLabel);

            var searchFieldGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                }
            };
            Grid.SetRow(searchFieldGrid, 2);
            searchFieldGrid.Children.Add(new BoxView
            {
                Color = Color.White,
                CornerRadius = new CornerRadius(0),
                WidthRequest = 390,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(10)
            });
            searchFieldGrid.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Italic,
                Text = "Métier, Mots clés, Compétences",
                FontSize = 13,
                TextColor = Color.Gray
            });
            searchFieldGrid.Children.Add(new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = 16,
                Margin = new Thickness(20, 0, 0, 0),
                Source = "dashboard_header_search_field_icon"
            });
            searchGrid.Children.Add(searchFieldGrid);
            headerGrid.Children.Add(searchGrid);
            rootGrid.Children.Add(headerGrid);

            // Tabs
            var tabView = new SfTabView
            {
                BackgroundColor = Color.White,
                VisibleHeaderCount = 3,
                DisplayMode = TabDisplayMode.ImageWithText
            };
            Grid.SetRow(tabView, 1);
            tabView.SelectionChanged += Handle_SelectionChanged;

            // Searches tab
            var rechercheHeader = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(17) },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            ImageResearch = new Image
            {
                StyleId = "ImageResearch",
                Aspect = Aspect.AspectFit,
                WidthRequest = 15,
                Margin = new Thickness(0, 0, 5, 0),
                Source = "dashboard_tabbar_cv_searches_selected",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetColumn(ImageResearch, 1);
            rechercheHeader.Children.Add(ImageResearch);
            LabelOngletRecherche = new Label
            {
                StyleId = "LabelOngletRecherche",
                Text = "Recherches",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(LabelOngletRecherche, 2);
            AutomationProperties.SetHelpText(LabelOngletRecherche, "est activé");
            rechercheHeader.Children.Add(LabelOngletRecherche);

            OngletRecherche = new LanteVan.Pages.Acceuil.OngletRecherche.Recherche { StyleId = "OngletRecherche" };
            OngletRecherche.BindingContextChanged += Recherche_BindingContextChanged;
            tabView.Items.Add(new SfTabItem
            {
                Title = "Recherches",
                ImageSource = "dashboard_tabbar_cv_searches_selected",
                HeaderContent = rechercheHeader,
                Content = OngletRecherche
            });

            // Selection tab
            var selectionHeader = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(20) },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            ImageSelection = new Image
            {
                StyleId = "ImageSelection",
                Aspect = Aspect.AspectFit,
                WidthRequest = 15,
                Margin = new Thickness(0, 0, 5, 0),
                Source = "dashboard_tabbar_cv_selection",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetColumn(ImageSelection, 1);
            selectionHeader.Children.Add(ImageSelection);
            LabelOngletSelection = new Label
            {
                StyleId = "LabelOngletSelection",
                Text = "Sélection",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(LabelOngletSelection, 2);
            AutomationProperties.SetHelpText(LabelOngletSelection, "Activez pour sélectionner l'onglet");
            selectionHeader.Children.Add(LabelOngletSelection);

            OngletDossier = new LanteVan.Pages.Acceuil.OngletDossier.DossierTab { StyleId = "OngletDossier" };
            OngletDossier.BindingContextChanged += OngletDossier_BindingContextChanged;
            tabView.Items.Add(new SfTabItem
            {
                Title = "Sélection",
                ImageSource = "dashboard_tabbar_cv_selection",
                HeaderContent = selectionHeader,
                Content = OngletDossier
            });

            // Proposals tab
            var propositionHeader = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(20) },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            ImageProposition = new Image
            {
                StyleId = "ImageProposition",
                Aspect = Aspect.AspectFit,
                WidthRequest = 15,
                Margin = new Thickness(0, 0, 5, 0),
                Source = "dashboard_tabbar_proposals",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetColumn(ImageProposition, 1);
            propositionHeader.Children.Add(ImageProposition);
            LabelOngletPropositions = new Label
            {
                StyleId = "LabelOngletPropositions",
                Text = "Propositions",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(LabelOngletPropositions, 2);
            AutomationProperties.SetHelpText(LabelOngletPropositions, "Activez pour sélectionner l'onglet");
            propositionHeader.Children.Add(LabelOngletPropositions);

            OngletProposition = new LanteVan.Pages.Acceuil.OngletProposition.PropositionTab { StyleId = "OngletProposition" };
            OngletProposition.BindingContextChanged += OngletProposition_BindingContextChanged;
            tabView.Items.Add(new SfTabItem
            {
                Title = "Propositions",
                ImageSource = "dashboard_tabbar_proposals",
                HeaderContent = propositionHeader,
                Content = OngletProposition
            });

            rootGrid.Children.Add(tabView);

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("popupLayou", popupLayou);
            nameScope.RegisterName("popUp", popUp);
            nameScope.RegisterName("IsNavigationBackEnabled", IsNavigationBackEnabled);
            nameScope.RegisterName("ButtonSeeAll", ButtonSeeAll);
            nameScope.RegisterName("recrutezLabel", recrutezLabel);
            nameScope.RegisterName("ImageResearch", ImageResearch);
            nameScope.RegisterName("LabelOngletRecherche", LabelOngletRecherche);
            nameScope.RegisterName("OngletRecherche", OngletRecherche);
            nameScope.RegisterName("ImageSelection", ImageSelection);
            nameScope.RegisterName("LabelOngletSelection", LabelOngletSelection);
            nameScope.RegisterName("OngletDossier", OngletDossier);
            nameScope.RegisterName("ImageProposition", ImageProposition);
            nameScope.RegisterName("LabelOngletPropositions", LabelOngletPropositions);
            nameScope.RegisterName("OngletProposition", OngletProposition);

            Content = rootGrid;
        }

        #endregion

        #region Active and diactive onglet with or whitout image

        #region IsActiveTabHasImage

        /// <summary>
        /// Each IsActive method resets the other two tabs first and then marks the chosen one, so
        /// only that header shows a bold label and its selected image.
        /// </summary>
        private void OngletPropositionIsActive()
        {
            DisapearOngletRecherche();
            DisapearOngletSelection();
            ApparitionOngletProposition();
        }

        private void OngletSelectionIsActive()
        {
            DisapearOngletProposition();
            DisapearOngletRecherche();
            ApparitionOngletSelection();
        }

        private void OngletRechercheIsActive()
        {
            DisapearOngletSelection();
            DisapearOngletProposition();
            ApparitionOngletRecherche();
        }

        /// <summary>
        /// The label text is set to the same value each time; only the image and the bold weight
        /// change between states.
        /// </summary>
        private void ApparitionOngletRecherche()
        {
            ImageResearch.Source = "dashboard_tabbar_cv_searches_selected";
            LabelOngletRecherche.Text = "Recherches";
            LabelOngletRecherche.FontAttributes = FontAttributes.Bold;
        }

        private void DisapearOngletProposition()
        {
            ImageProposition.Source = "dashboard_tabbar_proposals";
            LabelOngletPropositions.Text = "Propositions";
            LabelOngletPropositions.FontAttributes = FontAttributes.None;

        }

        #endregion

        private void DisapearOngletSelection()
        {
            ImageSelection.Source = "dashboard_tabbar_cv_selection";
            LabelOngletSelection.Text = "Sélection";
            LabelOngletSelection.FontAttributes = FontAttributes.None;
        }

        private void ApparitionOngletProposition()
        {
            ImageProposition.Source = "dashboard_tabbar_proposals_selected";
            LabelOngletPropositions.Text = "Propositions";
            LabelOngletPropositions.FontAttributes = FontAttributes.Bold;
        }




        private void DisapearOngletRecherche()
        {
            ImageResearch.Source = "dashboard_tabbar_cv_searches";
            LabelOngletRecherche.Text = "Recherches";
            LabelOngletRecherche.FontAttributes = FontAttributes.None;
        }

        private void ApparitionOngletSelection()
        {
            ImageSelection.Source = "dashboard_tabbar_cv_selection_selected";
            LabelOngletSelection.Text = "Sélection";
            LabelOngletSelection.FontAttributes = FontAttributes.Bold;
        }

        #endregion
    }
}
