using System.Collections.Generic;
using Xamarin.Forms;

namespace LanteVan.Pages.ListProposalsWithoutOffer;

public partial class ListProposalsWithoutOffer : ContentPage
{
	#region Label Section

	#region Label Skill
	
	LocalizedLabel labelSkills = new()
	{
		Text = "common.skills",
		FontSize = 22,
		TextColor = Color.Black,
		HorizontalTextAlignment = TextAlignment.Center,
		Margin = new Thickness(0, 0, 20, 0)
	};

	#endregion


	#region Label Experience
	LocalizedLabel labelExperiences = new()
	{
		Text = "common.experience",
		FontSize = 22,
		TextColor = Color.Black,
		HorizontalTextAlignment = TextAlignment.Center,
		Margin = new Thickness(0, 5, 0, 0)
	};
	#endregion
	#endregion

	#region StackLayout
	StackLayout ListMoreRequiredSkillLayout = new()
	{
		Orientation = StackOrientation.Vertical,
		Margin = new Thickness(0, 10, 0, 10),
		BackgroundColor = Color.White
	};
	#endregion

	#region Templates
	DataTemplate libelleItemTemplate = new(() =>
	{
		Label labelLibelle = new()
		{
			TextColor = Color.Black,
			FontSize = 15,
			MaxLines = 2,
			Padding = new Thickness(5, 0),
			Margin = new Thickness(5, 2),
			VerticalOptions = LayoutOptions.Center,
			VerticalTextAlignment = TextAlignment.Center
		};
		labelLibelle.SetBinding(Label.TextProperty, "libelle");
		return labelLibelle;
	});
	#endregion

	#region Listes

	public List<DemandeGetDM> propositionsSansOffres = new();

	#endregion

    #region Classes Section

    RetrofitEndpoints scRetrofit = new RetrofitEndpoints();
	ProjetOffreServices offreService = new ProjetOffreServices();
	#endregion

	#region Constructers Section

	public ListProposalsWithoutOffer()
	{
		InitializeComponent();
		labelSkills.BindingContext = this;
		labelExperiences.BindingContext = this;
	}
    #endregion
}
