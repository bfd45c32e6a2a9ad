using System;
using Prism.Services.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Views.Dialogs
{
    /// <summary>
    /// Dialogue d'attente affiché par BusyIndicatorService.ShowBusyDialog pendant une tâche
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultBusyDialogView : Grid
    {
        public DefaultBusyDialogView()
        {
            InitializeComponent();
        }
    }

    public class DefaultBusyDialogViewModel : IDialogAware
    {
        /// <summary>
        /// Message envoyé par BusyIndicatorService quand la tâche est terminée
        /// </summary>
        private const string TASK_ENDED = "specificStringThatShoudntBeUsedMoreThanOneThatsWhyItsLongAndStrange";

        public DefaultBusyDialogViewModel()
        {
            // Abonné dès la création : la tâche peut se terminer avant l'ouverture du dialogue
            MessagingCenter.Subscribe<string>(this, TASK_ENDED, sender =>
            {
                MessagingCenter.Unsubscribe<string>(this, TASK_ENDED);
                Device.BeginInvokeOnMainThread(() => RequestClose?.Invoke(null));
            });
        }

        public event Action<IDialogParameters> RequestClose;

        public bool CanCloseDialog() => true;

        public void OnDialogClosed() { }

        public void OnDialogOpened(IDialogParameters parameters) { }
    }
}
