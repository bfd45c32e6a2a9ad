// Stand-in for Prism's dialogs (Prism.Services.Dialogs): IDialogService shows a registered dialog view over the
// current page (page content and dialog view in an overlay Grid) with its IDialogAware view model, and closes it
// on the view model's RequestClose.
using System;
using System.Collections.Generic;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.Services.Dialogs
{
    public interface IDialogAware
    {
        bool CanCloseDialog();
        void OnDialogClosed();
        void OnDialogOpened(IDialogParameters parameters);
        event Action<IDialogParameters> RequestClose;
    }

    public interface IDialogResult
    {
        IDialogParameters Parameters { get; }
        Exception Exception { get; }
    }

    class DialogResult : IDialogResult
    {
        public IDialogParameters Parameters { get; set; }
        public Exception Exception { get; set; }
    }

    public interface IDialogService
    {
        void ShowDialog(string name, IDialogParameters parameters = null, Action<IDialogResult> callback = null);
    }

    /// <summary>Names under which dialog views are registered.</summary>
    static class DialogRegistry
    {
        /// <summary>
        /// A static table keyed by name, where Prism would register the view with the container.
        /// </summary>
        internal static readonly Dictionary<string, Type> Dialogs = new Dictionary<string, Type>();
    }

    public class DialogService : IDialogService
    {
        /// <summary>The page's own content with the dialogs shown over it.</summary>
        class DialogOverlay : Grid
        {
            internal View PageContent;
        }

        public void ShowDialog(string name, IDialogParameters parameters = null, Action<IDialogResult> callback = null)
        {
            try
            {
                if (!DialogRegistry.Dialogs.TryGetValue(name, out var type))
                    throw new KeyNotFoundException($"No dialog is registered under the name '{name}'.");
                var view = (View)PageNavigationService.CreateView(type);
                if (!(view.BindingContext is IDialogAware))
                    ViewModelLocator.Autowire(view);
                if (!(view.BindingContext is IDialogAware dialogAware))
                    throw new InvalidOperationException($"The view model of the dialog '{name}' does not implement IDialogAware.");

                dialogAware.OnDialogOpened(parameters ?? new DialogParameters());

                var page = (ContentPage)PageNavigationService.GetCurrentPage();
                if (!(page.Content is DialogOverlay overlay))
                {
                    var content = page.Content;
                    overlay = new DialogOverlay { PageContent = content };
                    page.Content = overlay;
                    if (content != null)
                        overlay.Children.Add(content);
                }
                // No mask is laid behind the dialog, so tapping the page does not close it, as
                // Prism's CloseOnBackgroundTapped can.
                overlay.Children.Add(view);

                Action<IDialogParameters> requestClose = null;
                requestClose = result =>
                {
                    if (!dialogAware.CanCloseDialog()) return;
                    dialogAware.RequestClose -= requestClose;
                    overlay.Children.Remove(view);
                    if (overlay.Children.Count == (overlay.PageContent == null ? 0 : 1) && page.Content == overlay)
                    {
                        overlay.Children.Clear();
                        page.Content = overlay.PageContent;
                    }
                    dialogAware.OnDialogClosed();
                    callback?.Invoke(new DialogResult { Parameters = result ?? new DialogParameters() });
                };
                dialogAware.RequestClose += requestClose;
            }
            catch (Exception ex)
            {
                callback?.Invoke(new DialogResult { Exception = ex });
            }
        }
    }
}
