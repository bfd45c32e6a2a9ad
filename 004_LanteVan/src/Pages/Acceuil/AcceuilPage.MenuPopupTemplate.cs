/*
 * Builds the home page's menu popup in code as a small white grid with three tappable rows:
 * connect or disconnect, the terms of use (CGU), and the consent page. Each row has an icon, a
 * label and a transparent button that spans the whole row. The connection row takes its icon and
 * text from bindings to ImageSourceConnectedState and ConnexionText, and every button binds its
 * Command to a command property on the binding context. Every button also raises the owning page's
 * Button_Clicked handler, so a tap runs both the bound command and that handler.
 */
using LanteVan.Constants;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Utilities;
using Utilities.Xaml;

using Xamarin.Forms;

using Utilities.Validation;
using System.ComponentModel.DataAnnotations;

namespace LanteVan.Pages.Acceuil
{
	public partial class AcceuilPage : ContentPage
	{
        /// <summary>
        /// Nested template whose LoadDataTemplate returns the popup's view tree; root must be
        /// assigned before that call.
        /// </summary>
        private sealed class MenuPopupTemplate
        {
            internal object[] parentValues;
            /// <summary>
            /// Page that supplies Button_Clicked; a null root makes LoadDataTemplate throw at the
            /// first handler subscription.
            /// </summary>
            internal AcceuilPage root;
        internal object LoadDataTemplate()
        {
			var connectionImage = new Image
			{
				Aspect = Aspect.AspectFit,
				Margin = new Thickness(2),
				Opacity = 1,
				HeightRequest = 11,
				WidthRequest = 11,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};
			// The icon has no fixed Source; it follows ImageSourceConnectedState, which
			// AcceuilPageViewModel switches between "icon_login" and "icon_logout".
			connectionImage.SetBinding(Image.SourceProperty, "ImageSourceConnectedState");

			var connectionLabel = new Label
			{
				FontSize = 13.5f,
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start,
				HorizontalOptions  = LayoutOptions.Start,
				TextColor = UIConstants.CHARCOAL_BLACK
			};
			connectionLabel.SetBinding(Label.TextProperty, "ConnexionText");

			var connectionButton = new Button
			{
				BackgroundColor = Color.Transparent,
			};
			connectionButton.SetBinding(Button.CommandProperty, "ConnectOrDisconnectCommand");
			// The handler is attached alongside the command binding, so one tap triggers both.
			connectionButton.Clicked += root.Button_Clicked;

			var cguImage = new Image
			{
				Source = "dashboard_header_icon_information",
				Aspect = Aspect.AspectFit,
				Margin = new Thickness(2),
				Opacity = 1,
				HeightRequest = 11,
				WidthRequest = 11,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
			};

			var cguLabel = new Label
			{
				FontSize = 13.5f,
				Text = "MenuGoToCGUButton".GetWording(),
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start,
				HorizontalOptions  = LayoutOptions.Start,
				TextColor = UIConstants.CHARCOAL_BLACK
			};

			var cguButton = new Button
			{
				BackgroundColor = Color.Transparent,
			};
			cguButton.SetBinding(Button.CommandProperty, "OpenCguCommand");
			cguButton.Clicked += root.Button_Clicked;

			var consentImage = new Image
			{
				Source = "consent_lock",
				Aspect = Aspect.AspectFit,
				Margin = new Thickness(2),
				Opacity = 1,
				HeightRequest = 11,
				WidthRequest = 11,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
			};

			var consentLabel = new Label
			{
				FontSize = 13.5f,
				Text = "ConsentPage.Title".GetWording(),
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Start,
				HorizontalOptions  = LayoutOptions.Start,
				TextColor = UIConstants.CHARCOAL_BLACK
			};

			var consentButton = new Button
			{
				BackgroundColor = Color.Transparent,
			};
			consentButton.SetBinding(Button.CommandProperty, "GoToConsentPageCommand");
			consentButton.Clicked += root.Button_Clicked;

            // Size traced from the definitions: width 25 + 160 + 2 column spacing + 16 padding =
            // 203; height 3 × 30 + 2 × 1 + 16 padding = 108, since RowSpacing is 0. The 1-high
            // rows hold no child and only space the entries apart.
            return new Grid
            {
				RowSpacing = 0,
				ColumnSpacing = 2,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				BackgroundColor = Color.White,
				Padding = new Thickness(8),

				RowDefinitions =
				{
					new RowDefinition() { Height = new GridLength(30)},
					new RowDefinition() { Height = new GridLength(1)},
					new RowDefinition() { Height = new GridLength(30)},
					new RowDefinition() { Height = new GridLength(1)},
					new RowDefinition() { Height = new GridLength(30)}
				},
				ColumnDefinitions =
				{
					new ColumnDefinition() { Width = new GridLength(25)},
					new ColumnDefinition() { Width = new GridLength(160)},
				},

				Children =
				{
					{ connectionImage, 0, 0 },
					{ connectionLabel, 1, 0 },
					{ connectionButton, 0, 2, 0, 1 },

					{ cguImage, 0, 2 },
					{ cguLabel, 1, 2 },
					{ cguButton, 0, 2, 2, 3 },

					{ consentImage, 0, 4 },
					{ consentLabel, 1, 4 },
					{ consentButton, 0, 2, 4, 5 },
				}
            };
        }
        }
    }
}
