using ImTheRecruiter.Tools.ACL;
using ImTheRecruiter.ViewModels.Account;
using ImTheRecruiter.ViewModels.Detail;
using ImTheRecruiter.ViewModels.Folder;
using ImTheRecruiter.ViewModels.MainWindow;
using ImTheRecruiter.ViewModels.RH;
using ImTheRecruiter.ViewModels.Setting;
using ImTheRecruiter.Views;
using LanteVan.Views;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Syncfusion.Licensing;
using Xamarin.Forms;
using Prism.Unity;

namespace LanteVan
{
    public partial class App
    {

        /*
        * NOTE : 
        *
        * The Xamarin Forms XAML Previewer in Visual Studio uses the App.xaml file to display your app.  
        * Because of this, you may see exceptions related to failed view model location in the previewer.  
        * This shouldn't affect your app when run.  However, if you would like to avoid these exceptions 
        * altogether, simply remove the App.xaml file.  You'll still be able to access application level 
        * resource dictionaries from the code-behind.
        */
        public App(IPlatformInitializer initializer) : base(initializer) 
        {
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry) {
            containerRegistry.RegisterForNavigation<NavigationPage>();

            containerRegistry.RegisterForNavigation<MainPage>();
            containerRegistry.RegisterForNavigation<AccountPage>();
            containerRegistry.RegisterForNavigation<FolderPage>();
            containerRegistry.RegisterForNavigation<PageRH>();
            containerRegistry.RegisterForNavigation<PreferencesPage>();
            containerRegistry.RegisterForNavigation<DetailFolderPage>();
            containerRegistry.RegisterForNavigation<DetailSignUpFolderPage>();
            containerRegistry.RegisterForNavigation<AddFolderPage>();
            containerRegistry.RegisterForNavigation<ResetPasswordPage>();
            containerRegistry.RegisterForNavigation<ConnectionPage>();
            containerRegistry.RegisterForNavigation<InscriptionPage>();
            containerRegistry.RegisterForNavigation<EditAccountPage>();
            containerRegistry.RegisterForNavigation<SupportPage>();
            containerRegistry.RegisterForNavigation<FormationPage>();

            containerRegistry.RegisterSingleton<IMyACL, AccountPageViewModel>();
        }
    }
}
