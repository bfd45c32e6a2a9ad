/*
 * Base for view models: property change notification comes from Prism's BindableBase, and the
 * injected navigation service is kept for subclasses to use.
 */
using Prism.Mvvm;
using Prism.Navigation;

namespace Network.ViewModels
{
    public class ViewModelBase : BindableBase
    {
        protected INavigationService NavigationService { get; private set; }

        public ViewModelBase(INavigationService navigationService)
        {
            NavigationService = navigationService;
        }
    }
}
