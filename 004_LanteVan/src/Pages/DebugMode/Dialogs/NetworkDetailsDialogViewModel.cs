/*
 * Backs a Prism dialog that shows the details of one network exchange. When the dialog service
 * opens it, OnDialogOpened copies the URL, headers, content, type and button label from the dialog
 * parameters into bindable properties. Two commands act on that state: CopyCommand puts Content on
 * the clipboard, and CloseCommand raises RequestClose so the dialog service dismisses the dialog.
 */
using System;
using LanteVan.ViewModels;
using Prism.Commands;
using Prism.Services.Dialogs;
using Utilities.AOP.SafeCommand;

namespace LanteVan.Pages.DebugMode.Dialogs
{
    public class NetworkDetailsDialogViewModel : ViewModelBase, IDialogAware
    {
        #region Fields

        private string url;
        private string headers;
        private string content;
        private string type;
        private string _buttonText;
        private DelegateCommand _closeCommand;

        #endregion
        #region Dialog key inputs

        public NetworkDetailsDialogViewModel()
        {
        }

        public string URL
        {
            get => url;
            set => SetProperty(ref url, value);
        }
        public string Headers
        {
            get => headers;
            set => SetProperty(ref headers, value);
        }

        public string Content
        {
            get => content;
            set => SetProperty(ref content, value);
        }
        public string Type
        {
            get => type;
            set => SetProperty(ref type, value);
        }

        #endregion
        #region Defaults

        public string ButtonText
        {
            get => _buttonText;
            set => SetProperty(ref _buttonText, value);
        }

        public event Action<IDialogParameters> RequestClose;

        /// <summary>
        /// Closing is never refused, whatever the dialog's state.
        /// </summary>
        public bool CanCloseDialog() => true;

        public void OnDialogClosed()
        {

        }

        public void OnDialogOpened(IDialogParameters parameters)
        {
            // Each value falls back to the literal "Vide" when it is null, so the bindings never
            // get null; values that are not strings are shown through ToString().
            URL = parameters["URL"]?.ToString() ?? "Vide";
            Headers = parameters["Headers"]?.ToString() ?? "Vide";
            Content = parameters["Content"]?.ToString() ?? "Vide";
            Type = parameters["Type"]?.ToString() ?? "Vide";
            ButtonText = parameters["ButtonText"]?.ToString() ?? "Vide";
        }

        /// <summary>
        /// The command is built on first access and then cached, so the view always binds to the
        /// same instance.
        /// </summary>
        public DelegateCommand CloseCommand => 
            _closeCommand ?? (_closeCommand = new DelegateCommand(ExecuteCloseCommand));
        DelegateCommand copyCommand;

        [SafeCommand]
        void ExecuteCloseCommand()
        {
            // Passing null sends no result parameters back to the code that showed the dialog.
            RequestClose.Invoke(null);
        }

        public DelegateCommand CopyCommand =>
            copyCommand ?? (copyCommand = new DelegateCommand(ExecuteCopyCommand));

        [SafeCommand]
        void ExecuteCopyCommand()
        {
            // Copies whatever Content holds at that moment, including the fallback text when no
            // content was passed in.
            Xamarin.Essentials.Clipboard.SetTextAsync(Content);
        }
        #endregion
    }
}
