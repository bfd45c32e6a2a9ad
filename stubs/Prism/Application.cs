// Stand-in for Prism.Unity.Forms' PrismApplication (Prism.Unity) and the registrations it takes (Prism.Ioc):
// the Unity container, pages registered for navigation and dialog views registered by name.
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Unity")]
[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Mvvm")]
[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Behaviors")]

namespace Prism
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }
}

namespace Prism.Ioc
{
    public static class ContainerRegistryExtensions
    {
        /// <summary>
        /// The registry argument is not used: names go into a static table, whereas Prism registers
        /// the page with the container under that name.
        /// </summary>
        public static void RegisterForNavigation<TView>(this IContainerRegistry containerRegistry, string name = null) where TView : Page =>
            PageNavigationRegistry.Pages[name ?? typeof(TView).Name] = typeof(TView);

        public static void RegisterForNavigation<TView, TViewModel>(this IContainerRegistry containerRegistry, string name = null) where TView : Page
        {
            ViewModelLocationProvider.Register<TView, TViewModel>();
            containerRegistry.RegisterForNavigation<TView>(name);
        }

        /// <summary>
        /// Like pages, dialog views go into a static table here rather than into the container,
        /// where Prism registers them.
        /// </summary>
        public static void RegisterDialog<TView>(this IContainerRegistry containerRegistry, string name = null) where TView : View =>
            DialogRegistry.Dialogs[name ?? typeof(TView).Name] = typeof(TView);

        public static void RegisterDialog<TView, TViewModel>(this IContainerRegistry containerRegistry, string name = null) where TView : View where TViewModel : IDialogAware
        {
            ViewModelLocationProvider.Register<TView, TViewModel>();
            containerRegistry.RegisterDialog<TView>(name);
        }
    }
}

namespace Prism.Unity
{
    public abstract class PrismApplication : Application
    {
        /// <summary>The container of the running application, which view models are resolved from.</summary>
        internal static IContainerProvider CurrentContainer { get; private set; }

        public IContainerProvider Container { get; }

        protected INavigationService NavigationService { get; }

        protected PrismApplication(IPlatformInitializer initializer)
        {
            var container = new UnityContainerExtension();
            CurrentContainer = Container = container;
            container.RegisterSingleton<IDialogService, DialogService>();
            container.Register<IPageDialogService, PageDialogService>();
            container.Register<INavigationService, PageNavigationService>();
            NavigationService = new PageNavigationService();
            initializer?.RegisterTypes(container);
            RegisterTypes(container);
            OnInitialized();
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();
    }
}
