/*
 * Builds the search result page in code as a four-row grid: header, result count, either the
 * result list or the no-result panel, and the bottom bar with the subscription popup. Its views
 * are bound to view model properties by name, and several views are also stored in static fields.
 */
using System;
using LanteVan.Constants;
using LanteVan.ViewModels;
using Prism.Mvvm;
using Utilities.Components.Helper;
using Utilities.Xaml.Converters;
using Utilities.Xaml.MarkupExtensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views.SearchResultPage
{
    public partial class SearchResultPage : ContentPage
    {
        public static Expander coronaExpander = null;
        public static Image imageCorona = null;
        public static Expander ExpanderBottom = null;

        public static Syncfusion.XForms.PopupLayout.SfPopupLayout popupLayout = null;

        private static readonly Color HeaderTextColor = Color.FromRgb(202, 229, 246);

        private void InitializeComponent()
        {
            var intPluralityConverter = new IntPluralityToStringConverter();
            var listNotEmptyConverter = new ListNotEmptyToBoolConverter();
            var boolToOppositeConverter = new BoolToOppositeConverter();

            Resources = new ResourceDictionary
            {
                { "IntPluralityToStringConverter", intPluralityConverter },
                { "ListNotEmptyToBoolConverter", listNotEmptyConverter },
                { "BoolToOppositeConverter", boolToOppositeConverter }
            };
            ViewModelLocator.SetAutowireViewModel(this, true);
            NavigationPage.SetHasNavigationBar(this, false);
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);

            var rootGrid = new Grid
            {
                BackgroundColor = Color.White,
                RowSpacing = 0
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // Header
            var headerGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = UIConstants.CLASSICAL_BLUE
            };
            Grid.SetRow(headerGrid, 0);
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });

            var backImage = new Image
            {
                Source = "default_header_back",
                Aspect = Aspect.AspectFit,
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(10, 12, 10, 12),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            headerGrid.Children.Add(backImage);

            var titleLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = HeaderTextColor,
                Margin = new Thickness(30, 0),
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumnSpan(titleLabel, 3);
            titleLabel.SetBinding(Label.TextProperty, "Title");
            headerGrid.Children.Add(titleLabel);

            var backButton = new Button { BackgroundColor = Color.Transparent };
            backButton.SetBinding(Button.CommandProperty, "BackButtonCommand");
            headerGrid.Children.Add(backButton);

            var abonnementButton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(5, 5, 10, 5)
            };
            Grid.SetColumn(abonnementButton, 2);
            abonnementButton.SetBinding(ImageButton.SourceProperty, "ImageAddDelAbonnement");
            abonnementButton.SetBinding(ImageButton.CommandProperty, "AddOrRemoveAbonnementCommand");
            headerGrid.Children.Add(abonnementButton);

            rootGrid.Children.Add(headerGrid);

            // Result count
            var countGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = UIConstants.LIGHT_BLUE
            };
            Grid.SetRow(countGrid, 1);
            countGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            countGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            countGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var countLayout = new StackLayout { Orientation = StackOrientation.Horizontal };

            var countLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = HeaderTextColor,
                Margin = new Thickness(10, 0, 0, 0),
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            countLabel.SetBinding(Label.TextProperty, "NumberOfProfils");
            countLabel.SetBinding(VisualElement.IsVisibleProperty, "HasResults");
            countLayout.Children.Add(countLabel);

            var countTextLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = HeaderTextColor,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            countTextLabel.SetBinding(Label.TextProperty, new Binding("NumberOfProfils",
                converter: intPluralityConverter,
                converterParameter: "zero=Aucun résultat|single=résultat|plural=résultats"));
            countTextLabel.SetBinding(VisualElement.IsVisibleProperty, "HasResults");
            countLayout.Children.Add(countTextLabel);

            countGrid.Children.Add(countLayout);
            rootGrid.Children.Add(countGrid);

            // Results
            var resultsLayout = new StackLayout();
            Grid.SetRow(resultsLayout, 2);

            coronaExpander = new Expander();
            coronaExpander.SetBinding(Expander.IsExpandedProperty, "IsCovidMessageVisible");

            var coronaFrame = new Frame
            {
                BackgroundColor = UIConstants.CLASSICAL_BLUE,
                BorderColor = Color.WhiteSmoke,
                Margin = new Thickness(2),
                Padding = new Thickness(1),
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            var coronaLayout = new StackLayout { BackgroundColor = UIConstants.CLASSICAL_BLUE };

            var coronaMessageGrid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
            coronaMessageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            coronaMessageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            coronaMessageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            imageCorona = new Image
            {
                Margin = new Thickness(5, 0, 0, 0),
                WidthRequest = 50,
                HeightRequest = 50,
                Source = ImageSource.FromUri(new Uri("https://cloudconfiguration.example/images/covid19.png"))
            };
            coronaMessageGrid.Children.Add(imageCorona);

            var coronaMessageLabel = new Label
            {
                TextColor = Color.White,
                FontSize = 12,
                Margin = new Thickness(5),
                VerticalOptions = LayoutOptions.EndAndExpand,
                Text = GetWording("SearchResultPage.CovidMessage")
            };
            Grid.SetColumn(coronaMessageLabel, 1);
            coronaMessageGrid.Children.Add(coronaMessageLabel);

            coronaLayout.Children.Add(coronaMessageGrid);

            var coronaButtonsGrid = new Grid { Margin = new Thickness(0, 0, 0, 7) };
            coronaButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            coronaButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            coronaButtonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            coronaButtonsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var showMoreButton = new Button
            {
                Padding = new Thickness(2, 0),
                FontSize = 12,
                BorderColor = Color.White,
                BorderWidth = 1,
                BackgroundColor = Color.Transparent,
                CornerRadius = 5,
                TextColor = Color.White,
                Text = GetWording("SearchResultPage.CovidButtonShowMore")
            };
            Grid.SetColumn(showMoreButton, 1);
            showMoreButton.SetBinding(Button.CommandProperty, "OpenCovidPassCommand");
            coronaButtonsGrid.Children.Add(showMoreButton);

            var okButton = new Button
            {
                Margin = new Thickness(5, 0),
                Padding = new Thickness(5, 0),
                FontSize = 12,
                BorderColor = Color.White,
                BorderWidth = 1,
                BackgroundColor = Color.Transparent,
                CornerRadius = 5,
                TextColor = Color.White,
                Text = GetWording("SearchResultPage.CovidButtonOK")
            };
            Grid.SetColumn(okButton, 2);
            okButton.SetBinding(Button.CommandProperty, "CloseCovidMessageCommand");
            coronaButtonsGrid.Children.Add(okButton);

            coronaLayout.Children.Add(coronaButtonsGrid);
            coronaFrame.Content = coronaLayout;
            coronaExpander.Content = coronaFrame;
            resultsLayout.Children.Add(coronaExpander);

            var resultsListView = new ListView(ListViewCachingStrategy.RecycleElementAndDataTemplate)
            {
                HasUnevenRows = true,
                BackgroundColor = Color.LightGray
            };
            resultsListView.SetBinding(VisualElement.IsVisibleProperty, "HasResults");
            resultsListView.SetBinding(ListView.ItemsSourceProperty, "SearchResults");
            resultsListView.ItemTapped += ListView_ItemTapped;
            resultsListView.ItemAppearing += ListView_ItemAppearing;

            var resultItemTemplate = new DataTemplate();
            var resultItemTemplateLoader = new SearchResultItemTemplate
            {
                parentValues = new object[] { resultItemTemplate, resultsListView, resultsLayout, rootGrid, this },
                root = this
            };
            ((IDataTemplate)resultItemTemplate).LoadTemplate = resultItemTemplateLoader.LoadDataTemplate;
            resultsListView.ItemTemplate = resultItemTemplate;

            var loadingFooter = new StackLayout { BackgroundColor = Color.LightGray };
            loadingFooter.SetBinding(VisualElement.IsVisibleProperty, "LoadingMoreResults");
            var loadingIndicator = new ActivityIndicator { Margin = new Thickness(10) };
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "LoadingMoreResults");
            loadingFooter.Children.Add(loadingIndicator);
            resultsListView.Footer = loadingFooter;

            resultsLayout.Children.Add(resultsListView);
            rootGrid.Children.Add(resultsLayout);

            // No results
            var noResultsLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 20
            };
            Grid.SetRow(noResultsLayout, 2);
            noResultsLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasResults", converter: boolToOppositeConverter));

            noResultsLayout.Children.Add(new Image
            {
                Source = "cv_search_no_result_light_icon",
                HeightRequest = 50,
                WidthRequest = 50,
                Margin = new Thickness(0, 150, 0, 5)
            });
            noResultsLayout.Children.Add(new Label
            {
                Text = GetWording("ResultPageNoResultsSearchTopText"),
                TextColor = UIConstants.CLASSICAL_BLUE,
                FontAttributes = FontAttributes.Bold,
                FontSize = 15,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            });
            noResultsLayout.Children.Add(new Label
            {
                Text = GetWording("ResultPageNoResultsSearchBottomText"),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            });

            rootGrid.Children.Add(noResultsLayout);

            // Bottom bar
            ExpanderBottom = new Expander();
            Grid.SetRow(ExpanderBottom, 3);
            AbsoluteLayout.SetLayoutBounds(ExpanderBottom, new Rectangle(0, 1, 0, 0));
            ExpanderBottom.SetBinding(Expander.IsExpandedProperty, "BottomBarVisibility");

            var bottomBarTemplate = new DataTemplate();
            var bottomBarTemplateLoader = new BottomBarTemplate
            {
                parentValues = new object[] { bottomBarTemplate, ExpanderBottom, rootGrid, this },
                root = this
            };
            ((IDataTemplate)bottomBarTemplate).LoadTemplate = bottomBarTemplateLoader.LoadDataTemplate;
            ExpanderBottom.ContentTemplate = bottomBarTemplate;

            rootGrid.Children.Add(ExpanderBottom);

            // Subscription popup
            popupLayout = new Syncfusion.XForms.PopupLayout.SfPopupLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                RelativePosition = Syncfusion.XForms.PopupLayout.RelativePosition.AlignTop
            };
            Grid.SetRow(popupLayout, 3);
            popupLayout.SetBinding(Syncfusion.XForms.PopupLayout.SfPopupLayout.IsOpenProperty, "ShowCreateAbonnement");
            popupLayout.Closing += popupLayout_Closing;

            var popupView = new Syncfusion.XForms.PopupLayout.PopupView
            {
                ShowHeader = false,
                ShowFooter = false,
                AutoSizeMode = Syncfusion.XForms.PopupLayout.AutoSizeMode.Height,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StartY = 100000,
                BackgroundColor = Color.Transparent,
                AnimationMode = Syncfusion.XForms.PopupLayout.AnimationMode.None,
                InputTransparent = true,
                IsFullScreen = false
            };
            popupView.PopupStyle = new Syncfusion.XForms.PopupLayout.PopupStyle
            {
                BorderColor = Color.Transparent,
                BorderThickness = 0,
                CornerRadius = 0
            };

            var popupTemplate = new DataTemplate();
            var popupTemplateLoader = new CreateAbonnementPopupTemplate
            {
                parentValues = new object[] { popupTemplate, popupView, popupLayout, rootGrid, this },
                root = this
            };
            ((IDataTemplate)popupTemplate).LoadTemplate = popupTemplateLoader.LoadDataTemplate;
            popupView.ContentTemplate = popupTemplate;

            popupLayout.PopupView = popupView;
            rootGrid.Children.Add(popupLayout);

            Content = rootGrid;
        }
    }
}
