/*
 * Builds the data templates for rows in a skill list. Each row is a one-row grid with a small gray
 * bullet, a label bound to the item's "libelle", and an icon whose visibility is bound to the
 * item's "Required". The two template factories differ only in whether the label is centered
 * vertically.
 */
using Prism.Common;
using Prism.Unity;


using Xamarin.Forms;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

using Flurl;
using Flurl.Http;
using Utilities.AOP.Analytics;

namespace LanteVan.Views
{
    public partial class DetailOffrePage : ContentPage
    {
        /// <summary>
        /// The lambda runs each time the template is realized, so every item gets its own new grid
        /// rather than sharing one view.
        /// </summary>
        private static DataTemplate CreateSkillTemplate() => new DataTemplate(() => CreateSkillRow(false));

        private static DataTemplate CreateCenteredSkillTemplate() => new DataTemplate(() => CreateSkillRow(true));

        private static View CreateSkillRow(bool centerLabel)
        {
            var grid = new Grid
            {
                Margin = new Thickness(5, 5),
                VerticalOptions = LayoutOptions.Center
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // The column widths are 5 for the bullet, then Auto for the label and Auto for the
            // icon.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // A disabled 5x5 button serves as a rounded bullet. No column is set, so it lands in
            // column 0, the fixed 5-wide column.
            grid.Children.Add(new Button
            {
                BackgroundColor = Color.Gray,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                BorderRadius = 2,
                WidthRequest = 5,
                HeightRequest = 5,
                IsEnabled = false
            });

            var label = new Label
            {
                FontSize = 13,
                TextColor = LanteVan.Constants.UIConstants.CHARCOAL_BLACK
            };
            Grid.SetColumn(label, 1);
            // The binding resolves against each item's binding context, and the path name must
            // match the item's property exactly.
            label.SetBinding(Label.TextProperty, "libelle");
            if (centerLabel)
            {
                label.VerticalOptions = LayoutOptions.Center;
                label.VerticalTextAlignment = TextAlignment.Center;
            }
            grid.Children.Add(label);

            var requiredIcon = new Image
            {
                Source = "offer_detail_required_skill",
                Aspect = Aspect.AspectFit,
                HeightRequest = 13,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 1, 0, 0)
            };
            Grid.SetColumn(requiredIcon, 2);
            // The icon's visibility follows the item's "Required" value, so it appears only for
            // required skills.
            requiredIcon.SetBinding(Image.IsVisibleProperty, "Required");
            grid.Children.Add(requiredIcon);

            return grid;
        }
    }
}
