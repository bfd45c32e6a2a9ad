/*
 * Shows the libelle of each Competence in ItemsSource as a coloured label, laid out in rows that
 * wrap. Setting ItemsSource clears and rebuilds all labels. The collection's own change
 * notifications are not followed, so items added or removed in place only appear after the
 * property is set again. Colours come from the element kind and, for competences, from the
 * competence type.
 */
using System.Collections;
using Xamarin.Forms;
using Network.Facades.EX032.Models.Response;

namespace LanteVan.Views.Components
{
    public class FlexLabelContainer : FlexLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
           BindableProperty.Create(nameof(ItemsSource),
                                   typeof(IList),
                                   typeof(FlexLabelContainer),
                                   null,
                                   propertyChanged: OnItemsSourceChanged);

        public IList ItemsSource
        {
            get => (IList)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldVal, object newVal)
        {
            var flexLayout = (FlexLabelContainer)bindable;

            // A null or non-enumerable value leaves the container empty, because the children are
            // cleared before the check.
            IEnumerable enumerable = newVal as IEnumerable;

            flexLayout.Children.Clear();

            if (enumerable != null)
            {
                foreach (var item in enumerable)
                    flexLayout.Children.Add(flexLayout.CreateChildView(item));
            }
        }

        public FlexLabelContainer()
        {
            // Items run left to right and wrap. Within each line they align to the end of the
            // cross axis, and the lines get equal spacing between and around them.
            Direction = FlexDirection.Row;
            AlignItems = FlexAlignItems.End;
            AlignContent = FlexAlignContent.SpaceEvenly;
            Wrap = FlexWrap.Wrap;
        }

        private View CreateChildView(object item)
        {
            // Every item is read as a Competence: its typeElement picks the colours below, and its
            // libelle becomes the label text.
            var elementFront = item as Competence;
            var backgroundColor = new Color();
            var textColor = new Color();

            // Colours depend on typeElement, and for competences also on typeCompetence. QUALITEPRO
            // takes the social skill colours, STRUCTUREE the knowledge colours. A Competence whose
            // typeCompetence is neither, and any kind not listed, keeps the initial colours set above.
            switch (elementFront.typeElement)
            {
                case CompetenceLanguePermisEnum.COMPETENCE:
                    switch (elementFront.typeCompetence)
                    {
                        case TypeCompetenceEnum.QUALITEPRO:
                            backgroundColor = SkillColors.SocialSkill;
                            textColor = SkillColors.SocialSkillText;
                            break;
                        case TypeCompetenceEnum.STRUCTUREE:
                            backgroundColor = SkillColors.Knowledge;
                            textColor = SkillColors.KnowledgeText;
                            break;
                    }
                    break;

                case CompetenceLanguePermisEnum.LANGUE:
                    backgroundColor = SkillColors.Language;
                    textColor = SkillColors.LanguageText;
                    break;

                case CompetenceLanguePermisEnum.PERMIS:
                    backgroundColor = SkillColors.DrivingLicence;
                    textColor = SkillColors.DrivingLicenceText;
                    break;
            }

            // Padding of 4 by 2 leaves a little coloured background around the text, and FontSize
            // 13 keeps each label compact.
            Label label = new Label
            {
                Text = elementFront.libelle,
                BackgroundColor = backgroundColor,
                TextColor = textColor,
                FontSize = 13,
                Margin = new Thickness(0),
                Padding = new Thickness(4, 2),
                VerticalTextAlignment = TextAlignment.Center
            };

            // The single auto row and column size the grid to its label. Because each label sits
            // in its own grid, the padding of 2 on every side leaves at least 4 units between
            // neighbouring labels.
            var gridInFlexLayout = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(2, 2),
                RowSpacing = 0,
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition {
                        Height = GridLength.Auto
                    }
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {
                        Width = GridLength.Auto
                    }
                }
            };

            gridInFlexLayout.Children.Add(label);
            return gridInFlexLayout;
        }
    }
}
