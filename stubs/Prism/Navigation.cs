// Stand-in for Prism's page navigation (Prism.Navigation): the lifecycle interfaces, INavigationService and
// its implementation, which shows registered pages through Application.Current.MainPage and the
// NavigationPage / modal stacks, following paths such as "NavigationPage/AcceuilPage", "X", "../X", "../../", "/X".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    public interface INavigationAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);
        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface IDestructible
    {
        void Destroy();
    }

    public interface INavigationResult
    {
        bool Success { get; }
        Exception Exception { get; }
    }

    public class NavigationResult : INavigationResult
    {
        public bool Success { get; set; }
        public Exception Exception { get; set; }
    }

    public interface INavigationService
    {
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null);
        Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null);
    }

    /// <summary>Names under which pages are registered for navigation.</summary>
    static class PageNavigationRegistry
    {
        internal static readonly Dictionary<string, Type> Pages = new Dictionary<string, Type>();
    }

    /// <summary>Navigation service of one view (its page is found when it navigates), or of the application.</summary>
    class PageNavigationService : INavigationService
    {
        readonly Element _view;

        public PageNavigationService() { }

        internal PageNavigationService(Element view)
        {
            _view = view;
        }

        static INavigation AppNavigation => Application.Current.MainPage.Navigation;

        /// <summary>The page on top: the last modal page, else the main page, inside NavigationPages.</summary>
        internal static Page GetCurrentPage()
        {
            var page = Application.Current?.MainPage;
            if (page != null && page.Navigation.ModalStack.Count > 0)
                page = page.Navigation.ModalStack.Last();
            while (page is NavigationPage navigationPage)
                page = navigationPage.CurrentPage;
            return page;
        }

        Page GetPage()
        {
            for (var element = _view; element != null; element = element.Parent)
                if (element is Page page && !(element is NavigationPage))
                    return page;
            return GetCurrentPage();
        }

        public async Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null)
        {
            try
            {
                parameters = parameters ?? new NavigationParameters();
                var from = name.StartsWith("/") ? null : GetPage();
                var origin = from;
                var segments = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                var removed = new List<Page>();
                var created = new List<Page>();
                Page root = null;
                foreach (var segment in segments)
                {
                    if (segment == "..")
                    {
                        removed.Add(from);
                        await Pop(from);
                        from = GetCurrentPage();
                        continue;
                    }
                    // The whole segment is taken as the page name, so a query such as X?id=1 is
                    // not parsed into parameters as Prism does. Here it finds no registration and
                    // the navigation fails.
                    var page = CreatePage(segment);
                    // Only IInitialize is called. Prism would also await IInitializeAsync.
                    Invoke<IInitialize>(page, p => p.Initialize(parameters));
                    created.Add(page);
                    // Every push and pop here is unanimated, while Prism's navigation animates by
                    // default.
                    if (from == null)
                        root = page;
                    else if (from is NavigationPage building)
                        await building.PushAsync(page, false);
                    else if (from.Parent is NavigationPage navigationPage)
                        await navigationPage.PushAsync(page, false);
                    else
                        await AppNavigation.PushModalAsync(page, false);
                    from = page;
                }
                if (origin != null)
                    Invoke<INavigationAware>(origin, p => p.OnNavigatedFrom(parameters));
                if (root != null)
                {
                    var previous = Application.Current.MainPage;
                    if (previous != null)
                    {
                        while (AppNavigation.ModalStack.Count > 0)
                            removed.Add(await AppNavigation.PopModalAsync(false));
                        removed.Add(previous);
                    }
                    Application.Current.MainPage = root;
                }
                foreach (var page in removed)
                    Destroy(page);
                foreach (var page in created.Count > 0 ? created : new List<Page> { GetCurrentPage() })
                    Invoke<INavigationAware>(page, p => p.OnNavigatedTo(parameters));
                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                return new NavigationResult { Exception = ex };
            }
        }

        public async Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null)
        {
            try
            {
                parameters = parameters ?? new NavigationParameters();
                // No IConfirmNavigation check is made before going back, unlike Prism, which can
                // cancel the navigation there.
                var from = GetPage();
                await Pop(from);
                Invoke<INavigationAware>(from, p => p.OnNavigatedFrom(parameters));
                Destroy(from);
                Invoke<INavigationAware>(GetCurrentPage(), p => p.OnNavigatedTo(parameters));
                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                return new NavigationResult { Exception = ex };
            }
        }

        /// <summary>Takes the page off its NavigationPage, or off the modal stack when it is the first of its NavigationPage.</summary>
        static async Task Pop(Page page)
        {
            if (page.Parent is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count > 1)
            {
                if (navigationPage.CurrentPage == page)
                    try
                    {
                        _popping = true;
                        await navigationPage.PopAsync(false);
                    }
                    finally
                    {
                        _popping = false;
                    }
                else
                    navigationPage.Navigation.RemovePage(page);
            }
            else if (AppNavigation.ModalStack.Contains(page) || AppNavigation.ModalStack.Contains(page.Parent as Page))
                await AppNavigation.PopModalAsync(false);
            else
                throw new InvalidOperationException($"{page.GetType().Name} has no page to go back to.");
        }

        static Page CreatePage(string name)
        {
            if (!PageNavigationRegistry.Pages.TryGetValue(name, out var type))
                throw new KeyNotFoundException($"No page is registered for navigation under the name '{name}'.");
            // Prism resolves each registered view from the container by its name. Here, a type
            // with a parameterless constructor is created without the container.
            var page = (Page)CreateView(type);
            if (page is NavigationPage navigationPage)
                navigationPage.Popped += OnSystemGoBack;
            if (!page.IsSet(ViewModelLocator.AutowireViewModelProperty) && page.BindingContext == null)
                ViewModelLocator.SetAutowireViewModel(page, true);
            return page;
        }

        static bool _popping;

        /// <summary>A page the device's back key popped, not this service: told as a go-back, and destroyed.</summary>
        static void OnSystemGoBack(object sender, NavigationEventArgs e)
        {
            if (_popping)
                return;
            var parameters = new NavigationParameters();
            Invoke<INavigationAware>(e.Page, p => p.OnNavigatedFrom(parameters));
            Invoke<INavigationAware>(((NavigationPage)sender).CurrentPage, p => p.OnNavigatedTo(parameters));
            Destroy(e.Page);
        }

        /// <summary>Creates a registered view: by its parameterless constructor, else through the container.</summary>
        internal static object CreateView(Type type) =>
            type.GetConstructor(Type.EmptyTypes) != null
                ? Activator.CreateInstance(type)
                : Unity.PrismApplication.CurrentContainer.Resolve(type);

        static void Destroy(Page page)
        {
            if (page is NavigationPage navigationPage)
                foreach (var child in navigationPage.Navigation.NavigationStack.Reverse().ToList())
                    Destroy(child);
            Invoke<IDestructible>(page, p => p.Destroy());
        }

        /// <summary>Calls the action on the page and on its view model, where they implement T.</summary>
        static void Invoke<T>(Page page, Action<T> action)
        {
            if (page is T target)
                action(target);
            if (page?.BindingContext is T viewModel && !ReferenceEquals(viewModel, page))
                action(viewModel);
        }
    }
}
