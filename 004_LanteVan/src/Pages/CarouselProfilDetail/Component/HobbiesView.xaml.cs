/*
 * Builds a list of hobby cards for a profile each time the view's binding context changes.
 * OnBindingContextChanged calls AddHobbies, which empties Container, reads the interests from the
 * ProfilViewModel and adds one card per interest built by NewHobbyView. ParentContainer is hidden
 * when there is nothing to show. Container and ParentContainer are set up by InitializeComponent,
 * so that call has to come before any of this.
 */
using System.Threading.Tasks;
using LanteVan.Constants;
using LanteVan.Views.SearchResultPage.ProfilViewModel;
using Network.Facades.EX032.Models.Response;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.CarouselProfilDetail.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HobbiesView : StackLayout
    {
        public HobbiesView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // AddHobbies is not awaited, but it contains no await, so it runs to completion before
            // this method returns.
            AddHobbies();
        }

        private async Task AddHobbies()
        {
            // Clearing first stops cards from piling up when the binding context changes more than
            // once.
            Container.Children.Clear();

            // A null context leads to the else branch, but a context of any other type makes this
            // cast throw.
            var viewModel = (ProfilViewModel)BindingContext;

            // The null-conditional chain gives null if any link is missing, and null > 0 is false.
            // So a missing profile, portfolio or list hides the section just as an empty list
            // does.
            if (viewModel?.Profil?.portefeuilleCompetences?.interets?.Count > 0)
            {
                for (var i = 0; i < viewModel.Profil.portefeuilleCompetences.interets.Count; ++i)
                {
                    ParentContainer.IsVisible = true;
                    Container.Children.Add(NewHobbyView(viewModel.Profil.portefeuilleCompetences.interets[i]));
                }
            }
            else
            {
                ParentContainer.IsVisible = false;
            }
        }

        private View NewHobbyView(Interet interet)
        {
            // Each card has a 30-wide icon column and a text column that fills the remaining
            // width, with two 15-high rows.
            var grid = new Grid
            {
                BackgroundColor = UIConstants.LIGHT_GRAY,
                Margin = new Thickness(5, 0, 5, 0),
                Padding = new Thickness(15, 8),
                RowSpacing = 2,
                ColumnSpacing = 10,
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition {Height = 15},
                    new RowDefinition {Height = 15}
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = 30},
                    new ColumnDefinition()
                }
            };

            // The arguments are left 0, right 1, top 0 and bottom 2, so the icon fills column 0
            // across both rows.
            grid.Children.Add(new Image
            {
                Source = "IconHobby",
                Aspect = Aspect.AspectFit
            }, 0, 1, 0,2);

            // Without a complement, the title spans both rows and is centred vertically. Otherwise
            // the title sits in row 0 and the complement in row 1.
            if (string.IsNullOrEmpty(interet.complement))
            {
                grid.Children.Add(new Label
                {
                    Text = interet.intitule,
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 12,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                }, 1, 2, 0,2);
            }
            else
            {
                grid.Children.Add(new Label
                {
                    Text = interet.intitule,
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 12,
                }, 1, 0);
                grid.Children.Add(new Label
                {
                    Text = interet.complement,
                    TextColor = UIConstants.CHARCOAL_BLACK,
                    FontSize = 11,
                }, 1, 1);
            }

            return grid;
        }
    }
}
