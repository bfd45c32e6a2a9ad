namespace LanteVan.Pages
{
	[global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class ConsentPage : global::Xamarin.Forms.ContentPage
	{
		public ConsentPage()
		{
			InitializeComponent();
		}
	}
}
