/*
 * Shows a Prism dialog while a caller's task is awaited, then sends one fixed MessagingCenter
 * string, the same text as both sender and message, once the task ends. The string is sent whether
 * the task completes or throws, so whatever subscribes to it hears of every finish. A failure is
 * passed back to the caller after the string is sent.
 */
using System;
using Xamarin.Forms;
using Serilog;
using Prism.Ioc;
using Prism.Services;
using System.Threading.Tasks;

using Prism;
using Prism.Common;
using Prism.Services.Dialogs;
namespace Utilities.Services.BusyIndicatorService
{
    public class BusyIndicatorService : IBusyIndicatorService
    {
        private IDialogService _prismDialogService;

        public string _dialogViewToUse { get; set; }



        /// <summary>
        /// The dialog always gets the same connectivity-loss title and message, whatever view name
        /// is passed; only the view varies, defaulting to "DefaultBusyDialogView".
        /// </summary>
        public async Task ShowBusyDialog(Task genericTask, string DesiredDialogView = "DefaultBusyDialogView")
        {

            DialogParameters parameters = new DialogParameters() 
            { 
                { "title", "Connection Lost!" },
                { "message","We seem to have lost network connectivity" }
            };
            _prismDialogService.ShowDialog(DesiredDialogView, parameters);

            // The string is sent in the catch before rethrowing and again after a normal finish,
            // so exactly one send happens on each path.
            try{
                await genericTask;
            }catch(Exception ex)
            {
                MessagingCenter.Send<string>("specificStringThatShoudntBeUsedMoreThanOneThatsWhyItsLongAndStrange", "specificStringThatShoudntBeUsedMoreThanOneThatsWhyItsLongAndStrange");
                throw ex;
            }
            MessagingCenter.Send<string>("specificStringThatShoudntBeUsedMoreThanOneThatsWhyItsLongAndStrange", "specificStringThatShoudntBeUsedMoreThanOneThatsWhyItsLongAndStrange");

        }

        /// <summary>
        /// Same flow as the other overload, but with caller-supplied parameters and a callback that
        /// does nothing; the returned parameters are always null.
        /// </summary>
        public async Task<IDialogParameters> ShowBusyDialog(Task genericTask, string DesiredDialogView, IDialogParameters parameters)
        {   
            _prismDialogService.ShowDialog(DesiredDialogView, parameters, Callback);

            try
            {
                await genericTask;
            }
            catch (Exception ex)
            {
                MessagingCenter.Send<string>("specificStringThatShoudntBeUsedMoreThanOneThatsWhyItsLongAndStrange", "specificStringThatShoudntBeUsedMoreThanOneThatsWhyItsLongAndStrange");
                throw ex;
            }
            MessagingCenter.Send<string>("specificStringThatShoudntBeUsedMoreThanOneThatsWhyItsLongAndStrange", "specificStringThatShoudntBeUsedMoreThanOneThatsWhyItsLongAndStrange");
            return null;
        }

        void Callback(IDialogResult obj)
        {
        }

        /// <summary>
        /// The dialog service is stored here and used by both overloads.
        /// </summary>
        public BusyIndicatorService(IDialogService dialogService) 
        {
            _prismDialogService = dialogService;
        }
    }
}
