/*
 * Renders a profile's portfolio as a row of tappable tiles, one per item. Each time the binding
 * context changes, the container is cleared and rebuilt from the bound profile view model. If
 * there are no items, the section is hidden. Each tile shows an icon and a configured label chosen
 * from the item's format. A transparent button laid over the tile passes the item to the bindable
 * Command when tapped.
 */
using System;
using System.Threading.Tasks;
using Network.Facades.EX032.Models.Response;
using LanteVan.Constants;
using LanteVan.Views.SearchResultPage.ProfilViewModel;
using Utilities.Services;
using Utilities.Services.ConfigurationService;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.CarouselProfilDetail.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CVRealisationsView : StackLayout
    {
        public CVRealisationsView()
        {
            InitializeComponent();
        }
        private IConfigurationService _configurationService = UtilitiesServicesLocator.ConfigurationService;
        /// <summary>
        /// The bound command receives the tapped Portfolio as its parameter.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(propertyName: nameof(Command),
            returnType: typeof(Command),
            declaringType: typeof(CVRealisationsView),
            defaultValue: default(Command));

        public Command Command
        {
            get { return (Command)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        /// <summary>
        /// Does nothing when no command is bound or when CanExecute rejects this item.
        /// </summary>
        public static void Execute(Command command, Portfolio param)
        {
            if (command == null)
                return;

            if (command.CanExecute(param))
            {
                command.Execute(param);
            }
        }

        #region bindable property changed

        /// <summary>
        /// Exceptions in async void code would otherwise escape to the caller's context. A binding
        /// context that is not a ProfilViewModel makes the cast in LoadChildren throw, and that is
        /// logged here.
        /// </summary>
        protected async override void OnBindingContextChanged()
        {
            try
            {
                base.OnBindingContextChanged();

                await LoadChildren();
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur Bindings");
            }
        }

        private async Task LoadChildren()
        {
            // Cleared before any check, so stale tiles from the previous context never stay
            // visible, even when the new context is null.
            FlexContainer.Children.Clear();

            var vm = (ProfilViewModel)BindingContext;

            // Any null along this chain, including a null binding context, gives null and hides
            // the whole section.
            var portfolios = vm?.Profil?.portefeuilleCompetences?.portfolio;

            if (portfolios != null && portfolios.Count > 0)
            {
                StackLayoutContainer.IsVisible = true;
                FlexContainer.Children.Clear();

                for (var i = 0; i < portfolios.Count; i++)
                {
                    FlexContainer.Children.Add(NewVisualElement(portfolios[i]));
                }
            }
            else
            {
                StackLayoutContainer.IsVisible = false;
            }
        }

        private View NewVisualElement(Portfolio portfolio)
        {
            var grid = new Grid
            {
                BackgroundColor = Color.Transparent,
                RowDefinitions =
                        {
                            new RowDefinition{ Height = new GridLength(50)},
                            new RowDefinition{ Height = new GridLength(15)},
                        },
                ColumnDefinitions =
                        {
                            new ColumnDefinition{ Width = new GridLength(55)}
                        }
            };
            // An item whose format matches none of the cases keeps these empty values, so its tile
            // has no icon and no text.
            string icon = "";
            string label = "";
            switch (portfolio.format)
            {
                case TypeDocEnum.DOCUMENT:
                    // Only a document item whose type label is exactly "CV" (case-sensitive)
                    // gets the CV icon. Every other one is shown as a document.
                    if (portfolio.type.libelle == "CV")
                    {
                        icon = "iconCV";
                        label = _configurationService.GetWording("CarouselProfilDetailPagePorfolioCV");
                    }
                    else
                    {
                        icon = "iconePDF";
                        label = _configurationService.GetWording("CarouselProfilDetailPagePorfolioDocument");
                    }

                    break;
                case TypeDocEnum.URL:
                    icon = "iconeWeb";
                    label = _configurationService.GetWording("CarouselProfilDetailPagePorfolioWeb");
                    break;
                case TypeDocEnum.VIDEO:
                    icon = "iconVideo";
                    label = _configurationService.GetWording("CarouselProfilDetailPagePorfolioVideo");
                    break;
            }

            // Added without a position, so it goes to row 0, the 50-unit row.
            grid.Children.Add(new Image
            {
                Source = icon,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent,
                Margin = 3
            });
            // Column 0, row 1: the 15-unit text row under the icon.
            grid.Children.Add(
                new Label
                {
                    Text = label,
                    FontSize = 11,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    BackgroundColor = Color.Transparent
                }, 0, 1);

            var button = new Button
            {
                BackgroundColor = Color.Transparent,
            };
            // Command is read at tap time rather than when the tile is built, so a command bound
            // after the tiles exist is still used.
            button.Clicked += (sender, e) => { Execute(Command, portfolio); };
            // Spans column 0 and rows 0 to 1, covering the whole tile. Because it is added last,
            // it sits on top and receives the taps.
            grid.Children.Add(button, 0, 1, 0, 2);

            var frame = new Frame()
            {
                HeightRequest = 90,
                BackgroundColor = UIConstants.LIGHT_GRAY,
                CornerRadius = 5,
                Padding = 6,
                Margin = 4,
                HasShadow = false,
                Content = grid
            };
            return frame;
        }

        #endregion
    }
}
