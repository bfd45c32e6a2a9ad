/*
 * Base class for view models: it keeps the navigation service given to the constructor and a
 * bindable Title. It lazily creates two back commands that both pop the navigation stack. Its
 * navigation lifecycle hooks are empty virtual methods that subclasses override.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Serilog;
using System;
using Utilities.AOP.SafeCommand;

namespace LanteVan.ViewModels
{
    public class ViewModelBase : BindableBase, IInitialize, INavigationAware, IDestructible
    {
        /// <summary>
        /// The back commands rely on this being set, which only the constructor taking a service
        /// does; the parameterless constructor leaves it null.
        /// </summary>
        protected INavigationService NavigationService { get; private set; }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }


        private DelegateCommand _backButtonCommand;

        public DelegateCommand BackButtonCommand
        {
            // Built on first read and then reused, so every binding gets the same command
            // instance.
            get => _backButtonCommand ?? (_backButtonCommand =
                new DelegateCommand(ExecuteBackButtonCommand));
        }


        [SafeCommand]
        private async void ExecuteBackButtonCommand()
        {
            await NavigationService.GoBackAsync();
        }


        /// <summary>
        /// Despite the modal name, this runs the same GoBackAsync call as the back button command.
        /// </summary>
        private DelegateCommand navigateBackModalCommand;
        public DelegateCommand NavigateBackModalCommand
        {
            get => navigateBackModalCommand ?? (navigateBackModalCommand =
                new DelegateCommand(ExecuteNavigateBackModalCommand));
        }


        [SafeCommand]
        private async void ExecuteNavigateBackModalCommand()
        {
            await NavigationService.GoBackAsync();
        }


        public ViewModelBase(INavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        public ViewModelBase()
        {

        }


        public virtual void Initialize(INavigationParameters parameters)
        {

        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Empty by default; PDFPageViewModel overrides it and still calls this base first.
        /// </summary>
        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public virtual void Destroy()
        {
        }
    }
}
