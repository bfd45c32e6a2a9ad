/*
 * Code-behind for an offer detail page: the constructor builds the XAML UI and gives two bindable
 * layouts their item templates, and the scroll handler tells the view model to switch its title
 * once the scroll offset passes 40.
 */
using LanteVan.ViewModels;
using System;
using Utilities;
using Utilities.AOP.Analytics;
using Utilities.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailOffrePage : ContentPage
    {
        [TagCommander(Parameters = new[] { "Name=Detail_offre::", "eventType=screen" })]
        public DetailOffrePage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which assigns the SkillsLayout and ContactsLayout
            // fields.
            BindableLayout.SetItemTemplate(SkillsLayout, CreateSkillTemplate());
            BindableLayout.SetItemTemplate(ContactsLayout, new DataTemplate(new ContactItemTemplate().LoadDataTemplate));
        }

        private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            try
            {
                // Any other binding context is ignored.
                if (BindingContext is DetailOffrePageViewModel detail_offre)
                {
                    // ScrollY 41 gives SwitchTitle(true); scrolling back to 40 or less restores it
                    // with false.
                    if (e.ScrollY > 40)
                    {
                        detail_offre?.SwitchTitle(true);
                    }
                    else
                    {
                        detail_offre?.SwitchTitle(false);
                    }
                }
            }
            catch (Exception Ex)
            {
                // Failures are logged as warnings instead of escaping the scroll event.
                UtilitiesServicesLocator.LogService.Logger.Warning(Ex, "Problème de mise à jour du titre lors du Scroll");
            }
        }
    }
}
