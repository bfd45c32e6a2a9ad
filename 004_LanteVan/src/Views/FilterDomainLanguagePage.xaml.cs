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

            if (listView?.DataSource?.GroupDescriptors?.Count < 1)
            {
                listView.DataSource.GroupDescriptors.Add(new GroupDescriptor()
                {
                    PropertyName = "Key",
                    KeySelector = (object obj1) =>
                    {
                        var item = obj1 as Network.Facades.EX018.CodeLibelleLibelleLongFragRecruteur;
                        return item != null
                            ? ((Network.Facades.EX018.CodeLibelle)item).libelle[0].ToString().ToUpper()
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
