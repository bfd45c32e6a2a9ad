/*
 * Builds the snackbar template: a black grid holding one white, vertically centred label. The
 * label's text is bound to CurrentItem.SnackBarMessage on the binding context. Each CreateContent
 * call builds a new grid and label.
 */
using Xamarin.Forms;

namespace LanteVan.Views
{
    public partial class CarouselViewProfilDetail
    {
        internal static DataTemplate CreateSnackBarMessageTemplate()
        {
            return new DataTemplate(() =>
            {
                var messageLabel = new Label
                {
                    TextColor = Color.White,
                    Margin = new Thickness(10, 8, 0, 8),
                    FontSize = 15,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start
                };
                // The dotted path goes through the context's CurrentItem, so the text follows
                // whichever object is current when those properties raise change notifications.
                messageLabel.SetBinding(Label.TextProperty, "CurrentItem.SnackBarMessage");

                var container = new Grid
                {
                    Padding = new Thickness(0),
                    BackgroundColor = Color.Black
                };
                container.Children.Add(messageLabel);
                return container;
            });
        }
    }
}
