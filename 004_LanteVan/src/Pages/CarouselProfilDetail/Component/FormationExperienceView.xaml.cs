/*
 * Shows a profile's timeline as cards under two tabs, experiences and formations, with at most
 * three cards until the see-more button expands the rest. When the binding context changes,
 * LoadChildren splits the view model's timeline by type into two lists, opens the experience tab
 * if it has entries, builds cards with NewVisualElement and writes the counts into the tab titles.
 * The tab click handlers and SeeAllButtonClicked then rebuild or extend TheContainer from those
 * lists. _displayExperience records which tab is shown. A card may carry a hidden detail section,
 * and tapping the card or its arrow button shows or hides it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanteVan.Constants;
using LanteVan.Views.Components;
using LanteVan.Views.SearchResultPage.ProfilViewModel;
using Network.Facades.EX032.Models.Response;
using Utilities.Services;
using Utilities.Services.ConfigurationService;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.CarouselProfilDetail.Component
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormationExperienceView : StackLayout
    {
        /// <summary>
        /// True while the experience tab is shown. The tab handlers use it to ignore clicks on the
        /// current tab, and SeeAllButtonClicked uses it to pick which list to expand.
        /// </summary>
        private bool _displayExperience;
        private readonly IConfigurationService _configurationService = UtilitiesServicesLocator.ConfigurationService;
        /// <summary>
        /// Wording texts are looked up once per view in the constructor and reused for every card
        /// and tab change.
        /// </summary>
        private readonly string _showMore;
        private readonly string _showLess;
        /// <summary>
        /// The experience and formation titles act as templates: LoadChildren replaces each "{0}"
        /// in them with the matching list's count.
        /// </summary>
        private readonly string _experienceTitle;
        private readonly string _formationTitle;
        /// <summary>
        /// Heading shown above a card's skills. The plural form is used for any skill count other
        /// than one.
        /// </summary>
        private readonly string _linkedSkillsTitle;
        private readonly string _linkedSkillTitle;

        public FormationExperienceView()
        {
            _showMore = _configurationService.GetWording("CarouselProfilDetailPageExerienceShowMoreTextButton");
            _showLess = _configurationService.GetWording("CarouselProfilDetailPageExerienceShowLessTextButton");
            _experienceTitle = _configurationService.GetWording("CarouselProfilDetailPageExperienceSectionTitle");
            _formationTitle = _configurationService.GetWording("CarouselProfilDetailPageFormationSectionTitle");
            _linkedSkillsTitle = _configurationService.GetWording("CarouselProfilDetailPageLinkedSkillsTitle");
            _linkedSkillTitle = _configurationService.GetWording("CarouselProfilDetailPageLinkedSkillTitle");

            InitializeComponent();
        }

        /// <summary>
        /// Timeline entries whose type is exactly "EXPERIENCE", in timeline order. LoadChildren
        /// replaces this list on each call.
        /// </summary>
        private List<Timeline> _experiences { get; set; }

        /// <summary>
        /// Every other timeline entry, including any whose type is null or differs only in case.
        /// </summary>
        private List<Timeline> _formations { get; set; }

        /// <summary>
        /// Fired when the view's binding context changed.
        /// </summary>
        protected async override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            
            // Load children
            try
            {
                // OnBindingContextChanged is async void, so an exception would reach no caller.
                // This catch logs loading errors, including a binding context that is not a
                // ProfilViewModel.
                await LoadChildren();
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur Bindings");
            }
        }

        /// <summary>
        /// Loads the children views.
        /// </summary>
        private async Task LoadChildren()
        {
            // Cards from the previous context are removed first, so a rebinding never appends to
            // the old list.
            TheContainer.Children.Clear();
            
            _experiences = new List<Timeline>();
            _formations = new List<Timeline>();

            // Direct cast: a non-null context of another type throws here. A null context gives a
            // null vm, and the null-conditional chain below then leads to the empty branch.
            ProfilViewModel vm = (ProfilViewModel) BindingContext;
            
            var timeLine = vm?.Profil?.portefeuilleCompetences?.timeline;
            
            if (timeLine != null && timeLine.Count > 0)
            {
                foreach (Timeline item in timeLine)
                {
                    // The match is exact and case-sensitive; anything else is filed as a
                    // formation.
                    if (item.type == "EXPERIENCE")
                    {
                        _experiences.Add(item);
                    }
                    else
                    {
                        _formations.Add(item);
                    }
                }
                
                int max = 0;

                // Experiences take precedence as the first tab, and formations open only when
                // there is no experience. Example: 5 experiences and 2 formations give the
                // experience tab with 3 cards, and max becomes 5.
                if (_experiences.Count > 0)
                {
                    _displayExperience = true;
                    ExperienceSelectionIndicator.IsVisible = true;
                    FormationSelectionIndicator.IsVisible = false;
                    int min = Math.Min(_experiences.Count, 3);
                    max = _experiences.Count;

                    for (int i = 0; i < min; i++)
                    {
                        TheContainer.Children.Add(NewVisualElement(_experiences[i]));
                    }
                }
                else
                {
                    _displayExperience = false;
                    ExperienceSelectionIndicator.IsVisible = false;
                    FormationSelectionIndicator.IsVisible = true;
                    int min = Math.Min(_formations.Count, 3);
                    max = _formations.Count;

                    for (int i = 0; i < min; i++)
                    {
                        TheContainer.Children.Add(NewVisualElement(_formations[i]));
                    }
                }
                
                // The button appears only when the selected list has items beyond the first three.
                // Its label and arrow are set to the collapsed state.
                ButtonSeeMore.IsVisible = max > 3;
                LabelSeeMoreFormationExperience.Text = _showMore;
                TheImageUpOrDownArrow.Source = "downarrow";
            }
            else
            {
                // With no timeline, both indicators and the see-more button are hidden, and the
                // titles below get a count of 0.
                ExperienceSelectionIndicator.IsVisible = false;
                FormationSelectionIndicator.IsVisible = false;
                ButtonSeeMore.IsVisible = false;
            }
            
            // Runs in both branches. Example: with 2 experiences, each "{0}" in the experience
            // title becomes "2".
            BoutonExperience.Text = _experienceTitle.Replace("{0}", _experiences.Count.ToString());
            BoutonFormation.Text = _formationTitle.Replace("{0}", _formations.Count.ToString());
        }
        
       /// <summary>
       /// Creates a new visual element for the specified profile item.
       /// </summary>
       /// <param name="item">Profile item</param>
       /// <returns>Visual element</returns>
        private View NewVisualElement(Timeline item)
        {
            // Card layout: three 20-unit text rows plus a fourth row for the detail section. The
            // columns are a 40-unit icon column, a middle text column and a 20-unit arrow column.
            Grid grid = new Grid
            {
                BackgroundColor = Color.White,
                Margin = new Thickness(0, 0),
                Padding = new Thickness(10),
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition
                    {
                        Height = 20
                    },
                    new RowDefinition
                    {
                        Height = 20
                    },
                    new RowDefinition
                    {
                        Height = 20
                    },
                    new RowDefinition()
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition
                    {
                        Width = 40
                    },
                    new ColumnDefinition(),
                    new ColumnDefinition
                    {
                        Width = 20
                    }
                }
            };
            
            // Image named after the lower-cased type, so "EXPERIENCE" becomes "experience". It
            // sits in column 0 across rows 0 to 2. type must not be null here, since ToLower is
            // called on it.
            grid.Children.Add(new Image
            {
                Source = item.type.ToLower(),
            }, 0, 1, 0, 3);
            
            // Title, complement and period go in column 1, rows 0, 1 and 2, each cut to one line.
            grid.Children.Add(new Label
            {
                Text = item.intitule,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
                MaxLines = 1
            }, 1, 0);
            
            grid.Children.Add(new Label
            {
                Text = item.complementIntitule,
                FontSize = 12,
                MaxLines = 1
            }, 1, 1);
            
            grid.Children.Add(new Label
            {
                Text = item.periode,
                FontSize = 12,
                MaxLines = 1
            }, 1, 2);
            
            // A null competences list does not compare as greater than zero. So the detail section
            // is built only when there is at least one skill or a non-empty description.
            if (item.competences?.Count > 0 || !string.IsNullOrEmpty(item.description))
            {
                ImageButton button = new ImageButton
                {
                    Source = "downarrow",
                    Aspect = Aspect.AspectFit,
                    BackgroundColor = Color.White
                };
                
                // The arrow button in column 2 toggles the section through
                // ExpandExperienceFormationView.
                button.Clicked += ExpandExperienceFormationView;
                
                grid.Children.Add(button, 2, 0);
                
                // Starts hidden. It must stay the grid's last child, because both toggle handlers
                // find it with Children.Last() and cast it to StackLayout.
                StackLayout skillContainer = new StackLayout
                {
                    Spacing = 10,
                    IsVisible = false
                };
                
                if (!string.IsNullOrEmpty(item.description))
                    skillContainer.Children.Add(new Label
                    {
                        Text = item.description,
                        FontSize = 12
                    });
                
                if (item.competences?.Count > 0)
                {
                    // Singular heading for exactly one skill, plural otherwise.
                    if (item.competences?.Count != 1)
                        skillContainer.Children.Add(new Label
                        {
                            Text = _linkedSkillsTitle,
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 12
                        });
                    else
                        skillContainer.Children.Add(new Label
                        {
                            Text = _linkedSkillTitle,
                            FontAttributes = FontAttributes.Bold,
                            FontSize = 12
                        });
                    skillContainer.Children.Add(new FlexLabelContainer
                        {
                            ItemsSource = item.competences
                        }
                    );
                }
                
                // Spans columns 0 to 2 in row 3, so the details use the card's full width below
                // the icon and text.
                grid.Children.Add(skillContainer, 0 , 3, 3, 4);
                
                TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
                // Tapping anywhere on the card does the same toggle as the arrow button. The
                // sender is the grid, and the closure keeps button so its arrow image can flip
                // too.
                tapGestureRecognizer.Tapped += (s, e) =>
                {
                    Grid gridTapped = s as Grid;
                    StackLayout skillLayout = (StackLayout) gridTapped.Children.Last();
                    
                    if (skillLayout.IsVisible)
                    {
                        skillLayout.IsVisible = false;
                        button.Source = "downarrow";
                    }
                    else
                    {
                        skillLayout.IsVisible = true;
                        button.Source = "uparrow";
                    }
                };
                
                grid.GestureRecognizers.Add(tapGestureRecognizer);
            }
            
            return grid;
        }

        /// <summary>
        /// Clicked handler of a card's arrow button. The button's parent is its card grid, whose
        /// last child is the detail section; the handler shows or hides that section and swaps the
        /// arrow between down and up.
        /// </summary>
        private void ExpandExperienceFormationView(object sender, EventArgs e)
        {
            ImageButton imageButton = sender as ImageButton;
            
            Grid gridTapped = imageButton.Parent as Grid;
            StackLayout skillLayout = (StackLayout) gridTapped.Children.Last();
            
            if (skillLayout.IsVisible)
            {
                skillLayout.IsVisible = false;
                imageButton.Source = "downarrow";
            }
            else
            {
                skillLayout.IsVisible = true;
                imageButton.Source = "uparrow";
            }
        }

        /// <summary>
        /// Handles the fact that the button to display all the elements was clicked.
        /// </summary>
        private void SeeAllButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // More than three cards means the list is expanded, so this branch collapses it by
                // removing the card at index 3 until three remain. Example: with 7 formations, one
                // click adds cards 4 to 7 and the next click removes them again.
                if (TheContainer.Children.Count > 3)
                {
                    while (TheContainer.Children.Count > 3)
                    {
                        TheContainer.Children.RemoveAt(3);
                    }

                    LabelSeeMoreFormationExperience.Text = _showMore;
                    TheImageUpOrDownArrow.Source = "downarrow";
                }
                else
                {
                    // Appends items from index 3 onward of the list now shown, after the first
                    // three cards already in the container.
                    if (_displayExperience)
                    {
                        for (var index = 3; index < _experiences.Count; index++)
                        {
                            TheContainer.Children.Add(NewVisualElement(_experiences[index]));
                        }
                    }
                    else
                    {
                        for (var index = 3; index < _formations.Count; index++)
                        {
                            TheContainer.Children.Add(NewVisualElement(_formations[index]));
                        }
                    }
                    LabelSeeMoreFormationExperience.Text = _showLess;
                    TheImageUpOrDownArrow.Source = "uparrow";
                }
            }
            catch (Exception ex)
            {
                UtilitiesServicesLocator.LogService.Logger.Error(ex, "Erreur d'affichage des expériences et formations");
            }

        }

        /// <summary>
        /// Handles a click on the experience button.
        /// </summary>
        private void BoutonExperience_Clicked(object sender, EventArgs e)
        {
            // Clicking the tab that is already shown does nothing, so an expanded list stays as it
            // is.
            if (_displayExperience)
            {
                return;
            }
            
            // Rebuilds the experience tab in its collapsed form with only the first three cards,
            // and resets the see-more label and arrow to match.
            TheContainer.Children.Clear();

            ExperienceSelectionIndicator.IsVisible = true;
            FormationSelectionIndicator.IsVisible = false;

            int min = Math.Min(_experiences.Count, 3);
            
            for (int i = 0; i < min; i++)
            {
                TheContainer.Children.Add(NewVisualElement(_experiences[i]));
            }
            
            ButtonSeeMore.IsVisible = _experiences.Count > 3;
            LabelSeeMoreFormationExperience.Text = _showMore;
            TheImageUpOrDownArrow.Source = "downarrow";

            // The flag changes only after the container shows the new tab.
            _displayExperience = true;
        }

        /// <summary>
        /// Handles a click on the formation button.
        /// </summary>
        private void BoutonFormation_Clicked(object sender, EventArgs e)
        {
            // Mirrors the experience handler: a click on the formation tab while it is shown is
            // ignored.
            if (!_displayExperience)
            {
                return;
            }
            
            TheContainer.Children.Clear();

            ExperienceSelectionIndicator.IsVisible = false;
            FormationSelectionIndicator.IsVisible = true;

            int min = Math.Min(_formations.Count, 3);

            for (int i = 0; i < min; i++)
            {
                TheContainer.Children.Add(NewVisualElement(_formations[i]));
            }

            // With no formations the container stays empty and the see-more button is hidden.
            ButtonSeeMore.IsVisible = _formations.Count > 3;
            LabelSeeMoreFormationExperience.Text = _showMore;
            TheImageUpOrDownArrow.Source = "downarrow";

            _displayExperience = false;
        }
    }
}
