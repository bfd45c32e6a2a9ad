/*
 * Contract for showing a busy dialog tied to a task, with the "DefaultBusyDialogView" view by
 * default; the overload passes Prism dialog parameters in and returns them.
 */
using System.Threading.Tasks;
using Prism.Services.Dialogs;

namespace Utilities.Services.BusyIndicatorService
{
    public interface IBusyIndicatorService
    {
        Task ShowBusyDialog(Task genericTask, string DesiredDialogView = "DefaultBusyDialogView");
        Task<IDialogParameters> ShowBusyDialog(Task genericTask, string DesiredDialogView, IDialogParameters parameters);
    }
}
