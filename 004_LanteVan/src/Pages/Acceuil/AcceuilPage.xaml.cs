/*
 * Code-behind for a three-tab home page (search, selection, proposals) bound to an
 * AcceuilPageViewModel. Tab changes restyle the tab icons, label colours and accessibility hints,
 * then pass the selected index to the view model. Each tab view is handed its own sub-view-model
 * whenever its binding context changes. The popup's Opened and Closed handlers toggle
 * IsNavigationBackEnabled.IsEnabled, which OnBackButtonPressed reads to decide whether a back
 * press closes the app or is swallowed.
 */
using System;
using System.Diagnostics;
using LanteVan.Constants;
using Prism.Commands;
using Prism.Navigation;
using Serilog;
using Syncfusion.SfPdfViewer.XForms;
using Syncfusion.XForms.TabView;
using Utilities.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.Acceuil
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AcceuilPage :ContentPage
	{
		public AcceuilPage()
		{
			InitializeComponent();

			// Tab 0 starts selected, so its label gets the active colour here to match the initial
			// state Handle_SelectionChanged would produce for index 0.
			LabelOngletRecherche.TextColor = UIConstants.CLASSICAL_BLUE;
		}

		private void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
		{
			var viewModel = BindingContext as AcceuilPageViewModel;

			// Each case sets all three icons, colours and hints, so the result never depends on
			// which tab was selected before. An index outside 0–2 changes no visuals but is still
			// forwarded below.
			switch (e.Index)
			{
				case 0:
					OngletRechercheIsActive();
					ImageResearch.Source = "dashboard_tabbar_cv_searches_selected";
					ImageSelection.Source = "dashboard_tabbar_cv_selection";
					ImageProposition.Source = "dashboard_tabbar_proposals";
					LabelOngletRecherche.TextColor = UIConstants.CLASSICAL_BLUE;
					LabelOngletSelection.TextColor = Color.Default;
					LabelOngletPropositions.TextColor = Color.Default;
					LabelOngletRecherche.SetValue(AutomationProperties.HelpTextProperty, "est activé");
					LabelOngletSelection.SetValue(AutomationProperties.HelpTextProperty, "Activez pour sélectionner l'onglet");
					LabelOngletPropositions.SetValue(AutomationProperties.HelpTextProperty, "Activez pour sélectionner l'onglet");
					break;

				case 1:
					OngletSelectionIsActive();
					ImageResearch.Source = "dashboard_tabbar_cv_searches";
					ImageSelection.Source = "dashboard_tabbar_cv_selection_selected";
					ImageProposition.Source = "dashboard_tabbar_proposals";
					LabelOngletRecherche.TextColor = Color.Default;
					LabelOngletSelection.TextColor = UIConstants.CLASSICAL_BLUE;
					LabelOngletPropositions.TextColor = Color.Default;
					LabelOngletRecherche.SetValue(AutomationProperties.HelpTextProperty,
						"Activez pour sélectionner l'onglet");
					LabelOngletSelection.SetValue(AutomationProperties.HelpTextProperty, "est activé");
					LabelOngletPropositions.SetValue(AutomationProperties.HelpTextProperty,
						"Activez pour sélectionner l'onglet");
					break;

				case 2:
					OngletPropositionIsActive();
					ImageResearch.Source = "dashboard_tabbar_cv_searches";
					ImageSelection.Source = "dashboard_tabbar_cv_selection";
					ImageProposition.Source = "dashboard_tabbar_proposals_selected";
					LabelOngletRecherche.TextColor = Color.Default;
					LabelOngletSelection.TextColor = Color.Default;
					LabelOngletPropositions.TextColor = UIConstants.CLASSICAL_BLUE;
					LabelOngletRecherche.SetValue(AutomationProperties.HelpTextProperty,
						"Activez pour sélectionner l'onglet");
					LabelOngletSelection.SetValue(AutomationProperties.HelpTextProperty,
						"Activez pour sélectionner l'onglet");
					LabelOngletPropositions.SetValue(AutomationProperties.HelpTextProperty, "est activé");
					break;
			}
			viewModel.RefreshFocusPage(e.Index);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			var viewModel = BindingContext as AcceuilPageViewModel;
			viewModel.CheckIfAcceptsDataPrivacy();
		}

		/// <summary>
		/// Returning true consumes the back press and returning false lets default handling run.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			try
			{
				var viewModel = BindingContext as AcceuilPageViewModel;
				// An open add-to-folder panel takes priority: the first back press only closes it.
				if (viewModel.DossierViewModel.OpenAddToFolder)
				{
					viewModel.DossierViewModel.OpenAddToFolder = false;
					return true;
				}

				// IsEnabled is false while the popup is open, so the app window is closed only
				// when no popup is showing.
				if (IsNavigationBackEnabled.IsEnabled)
				{
					Device.BeginInvokeOnMainThread(async () =>
					{
						Process.GetCurrentProcess().CloseMainWindow(); //EXIT THE APP
					});
				}
				// Example: with the popup closed (IsEnabled true), this returns false after
				// queuing the close. With the popup open, it returns true and nothing else
				// happens.
				return !IsNavigationBackEnabled.IsEnabled;
			}
			catch (Exception)
			{
				// This is also reached when BindingContext is not an AcceuilPageViewModel, because
				// the null view model then throws.
				return false;
			}
		}
		
		private void Recherche_BindingContextChanged(object sender, EventArgs e)
		{
			var viewModel = BindingContext as AcceuilPageViewModel;

			OngletRecherche.BindingContext = viewModel.RechercheViewModel;
		}

		private void OngletDossier_BindingContextChanged(object sender, EventArgs e)
		{
			var viewModel = BindingContext as AcceuilPageViewModel;

			OngletDossier.BindingContext = viewModel.DossierViewModel;
		}

		private void OngletProposition_BindingContextChanged(object sender, EventArgs e)
		{
			var viewModel = BindingContext as AcceuilPageViewModel;

			OngletProposition.BindingContext = viewModel.PropositionViewModel;
		}

		private void popupLayou_Closing(object sender, Syncfusion.XForms.Core.CancelEventArgs e)
		{
			var viewModel = BindingContext as AcceuilPageViewModel;
			// Cancelling here keeps the popup open, including when Button_Clicked sets IsOpen to
			// false.
			if (viewModel.CanClosePopUp == false)
				e.Cancel = true;
		}

		private void ButtonSeeAll_Clicked(object sender, EventArgs e)
		{
			// Anchors the popup under the button's bottom-left corner, using offsets of 10 and 0.
			popUp.ShowRelativeToView(ButtonSeeAll, Syncfusion.XForms.PopupLayout.RelativePosition.AlignBottomLeft, 10, 0);
		}

		private void Button_Clicked(object sender, EventArgs e)
		{
			try
			{
				popUp.IsOpen = false;
			}
			catch (Exception ex)
			{
				// A failure to close is logged as a warning and not rethrown, so the page keeps
				// running.
				UtilitiesServicesLocator.LogService.Logger.Warning(ex, "Problème lors de la fermeture du Popup menu de l'Acceuil");
			}
		}

		private void popUp_Opened(object sender, EventArgs e)
		{
			// Pairs with popUp_Closed so back presses are swallowed only while the popup is
			// visible.
			IsNavigationBackEnabled.IsEnabled = false;
		}

		private void popUp_Closed(object sender, EventArgs e)
		{
			IsNavigationBackEnabled.IsEnabled = true;
		}
	}
}
