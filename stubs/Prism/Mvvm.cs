// Stand-in for Prism's MVVM base (Prism.Mvvm): BindableBase, and the view-to-view-model wiring
// (ViewModelLocator, ViewModelLocationProvider) that resolves a view's model from the container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>Finds the view model type of a view: by explicit registration, else by naming convention.</summary>
    public static class ViewModelLocationProvider
    {
        static readonly Dictionary<Type, Type> _registered = new Dictionary<Type, Type>();

        public static void Register<TView, TViewModel>() => _registered[typeof(TView)] = typeof(TViewModel);

        internal static Type GetViewModelType(Type viewType)
        {
            if (_registered.TryGetValue(viewType, out var registered)) return registered;
            var assembly = viewType.Assembly;
            var name = viewType.FullName;
            var suffix = name.EndsWith("View") ? "Model" : "ViewModel";
            // Views.X -> ViewModels.XViewModel, then X -> XViewModel in the view's own namespace (XView -> XViewModel).
            var candidates = new List<string>();
            if (name.Contains(".Views."))
                candidates.Add(name.Replace(".Views.", ".ViewModels.") + suffix);
            // Prism's convention tries only the name with .Views. replaced. This stub also falls
            // back to the view's own namespace when that type is missing.
            candidates.Add(name + suffix);
            foreach (var candidate in candidates)
            {
                var type = assembly.GetType(candidate);
                if (type != null) return type;
            }
            return null;
        }
    }

    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool), typeof(ViewModelLocator), false,
                propertyChanged: OnAutowireViewModelChanged);

        public static bool GetAutowireViewModel(BindableObject bindable) => (bool)bindable.GetValue(AutowireViewModelProperty);

        public static void SetAutowireViewModel(BindableObject bindable, bool value) => bindable.SetValue(AutowireViewModelProperty, value);

        static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool)newValue && bindable is Element view)
                Autowire(view);
        }

        internal static void Autowire(Element view)
        {
            var viewModelType = ViewModelLocationProvider.GetViewModelType(view.GetType());
            if (viewModelType == null) return;
            var navigationService = new PageNavigationService(view);
            view.BindingContext = Unity.PrismApplication.CurrentContainer.Resolve(viewModelType,
                (typeof(INavigationService), navigationService));
        }
    }
}
