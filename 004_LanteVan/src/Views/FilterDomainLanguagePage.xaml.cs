/*
 * Page that keeps content within the iOS safe area, focuses the top text entry on appearing and on
 * image button taps, and on first appearance groups the list by each item's upper-cased first
 * letter.
 */
using System;
using System.Linq;
using Syncfusion.DataSource;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterDomainLanguagePage : ContentPage
    {
        public FilterDomainLanguagePage()
        {
            InitializeComponent();

            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            TopTextEntry.Focus();

            // A null anywhere in the chain makes the comparison false, and the count check stops
            // later appearances from adding a second grouping.
            if (listView?.DataSource?.GroupDescriptors?.Count < 1)
            {
                listView.DataSource.GroupDescriptors.Add(new GroupDescriptor()
                {
                    PropertyName = "Key",
                    KeySelector = (object obj) =>
                    {
                        var item = obj as Network.Facades.EX018.CodeLibelleLibelleLongFragRecruteur;
                        // For example, libelle "avocat" gives group "A", while objects of other
                        // types get a null key.
                        return item != null
                            ? item.libelle[0].ToString().ToUpper()
                            : null;
                    }
                });
            }
        }

        void ImageButton_Clicked(object sender, System.EventArgs e)
        {
            TopTextEntry.Focus();
        }
    }
}
