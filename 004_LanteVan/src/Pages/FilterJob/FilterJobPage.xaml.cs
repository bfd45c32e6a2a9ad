/*
 * A Xamarin.Forms page that keeps its iOS layout inside the safe area and puts keyboard focus on
 * the top text entry whenever it appears or its image button is clicked.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.FilterJob
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterJobPage : ContentPage
    {
        public FilterJobPage()
        {
            InitializeComponent();
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            TopTextEntry.Focus();
        }

        private void ImageButton_Clicked(object sender, System.EventArgs e)
        {
            TopTextEntry.Focus();
        }

        /// <summary>
        /// Each read builds a new dictionary, so edits to a returned instance are lost on the next
        /// read.
        /// </summary>
        public Dictionary<string, int> Counters => new Dictionary<string, int>
        {
            { "METIER", 10 },
            { "COMPETENCE", 3 }
        };
    }
}
