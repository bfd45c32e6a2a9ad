/*
 * Shows a log entry in a Prism dialog. The Grid view only loads its compiled XAML, while the view
 * model receives the title, exception text and button label when the dialog opens. Its close
 * command raises RequestClose to dismiss the dialog.
 */
using System;
using Utilities.AOP.SafeCommand;
using Prism.Commands;
using Prism.Services.Dialogs;
using LanteVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.DebugMode.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogDetailsDialog : Grid
    {
        public LogDetailsDialog()
        {
            InitializeComponent();
        }
    }

    public class LogDetailsDialogViewModel : ViewModelBase, IDialogAware
    {
        private string _titre;
        private string _exception;
        private string _buttonText;

        public LogDetailsDialogViewModel() { }

        public string Titre
        {
            get => _titre; set => SetProperty(ref _titre, value);
        }

        public string Exception
        {
            get => _exception; set => SetProperty(ref _exception, value);
        }

        public string ButtonText
        {
            get => _buttonText; set => SetProperty(ref _buttonText, value);
        }

        public event Action<IDialogParameters> RequestClose;
        /// <summary>
        /// Closing is never vetoed, so any dismissal goes through.
        /// </summary>
        public bool CanCloseDialog() => true;
        public void OnDialogClosed() { }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            // Each value is converted to text, and a null value shows the literal "Vide" instead,
            // so bound labels never get null.
            Titre = parameters["Titre"]?.ToString() ?? "Vide";
            Exception = parameters["Exception"]?.ToString() ?? "Vide";
            ButtonText = parameters["ButtonText"]?.ToString() ?? "Vide";
        }

        private DelegateCommand _closeCommand;
        /// <summary>
        /// Created on first access and then reused, so bindings see one command instance.
        /// </summary>
        public DelegateCommand CloseCommand =>
            _closeCommand ?? (_closeCommand = new DelegateCommand(ExecuteCloseCommand));

        [SafeCommand]
        // Close the dialog
        void ExecuteCloseCommand() {
            // Passes null instead of parameters, so the caller gets no result values back.
            RequestClose.Invoke(null);
        }
    }
}
