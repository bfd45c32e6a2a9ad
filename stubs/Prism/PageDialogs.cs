// Stand-in for Prism's page dialogs (Prism.Services): IPageDialogService on the current page's DisplayAlert /
// DisplayActionSheet, and the action sheet buttons that run their action when chosen.
using System;
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;

namespace Prism.Services
{
    public interface IActionSheetButton
    {
        string Text { get; }
        bool IsCancel { get; }
        bool IsDestroy { get; }
        void PressButton();
    }

    public class ActionSheetButton : IActionSheetButton
    {
        Action _action;

        public string Text { get; private set; }
        public bool IsCancel { get; private set; }
        public bool IsDestroy { get; private set; }

        public void PressButton() => _action?.Invoke();

        public static IActionSheetButton CreateButton(string text, Action action) =>
            new ActionSheetButton { Text = text, _action = action };

        public static IActionSheetButton CreateCancelButton(string text, Action action) =>
            new ActionSheetButton { Text = text, _action = action, IsCancel = true };

        public static IActionSheetButton CreateDestroyButton(string text, Action action) =>
            new ActionSheetButton { Text = text, _action = action, IsDestroy = true };
    }

    public interface IPageDialogService
    {
        Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton);
        Task DisplayAlertAsync(string title, string message, string cancelButton);
        Task DisplayActionSheetAsync(string title, params IActionSheetButton[] buttons);
    }

    public class PageDialogService : IPageDialogService
    {
        /// <summary>
        /// The top page shows the alert here, whereas Prism calls DisplayAlert on the application's
        /// MainPage.
        /// </summary>
        public Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton) =>
            PageNavigationService.GetCurrentPage().DisplayAlert(title, message, acceptButton, cancelButton);

        public Task DisplayAlertAsync(string title, string message, string cancelButton) =>
            PageNavigationService.GetCurrentPage().DisplayAlert(title, message, cancelButton);

        public async Task DisplayActionSheetAsync(string title, params IActionSheetButton[] buttons)
        {
            // No check is made that any buttons were given. Prism throws an ArgumentException when
            // none are supplied.
            var cancel = buttons.FirstOrDefault(b => b.IsCancel);
            var destroy = buttons.FirstOrDefault(b => b.IsDestroy);
            var others = buttons.Where(b => !b.IsCancel && !b.IsDestroy).Select(b => b.Text).ToArray();
            var chosen = await PageNavigationService.GetCurrentPage().DisplayActionSheet(title, cancel?.Text, destroy?.Text, others);
            buttons.FirstOrDefault(b => b.Text == chosen)?.PressButton();
        }
    }
}
