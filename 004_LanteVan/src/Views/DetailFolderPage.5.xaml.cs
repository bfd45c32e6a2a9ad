using API.Constants;
using Flurl;
using LanteVan.Constants;
using LanteVan.ViewModels;
using LanteVan.Views.Components.FlexFolderList.Cell;
using Syncfusion.SfListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanteVan.Components.Utils;
using Syncfusion.SfListView.XForms.Control;

namespace LanteVan.Views
{
    public partial class DetailFolderPage : ContentPage
    {
        public DetailFolderPage()
        {
            InitializeComponent();

            folderView.DataSourceChanged += (sender, args) => FolderSourceChanged();
            InputStackLayoutForFilled.IsVisible = true;
            InputStackLayoutForSendNewMessage.IsVisible = false;

            if(BindingContext is DetailFolderPageViewModel viewModel)
            {
                SetBindings(viewModel);
            }

            folderView.ImpactFeedbackType = ImpactFeedbackType.None;
            folderView.SelectionGesture = SelectionGesture.OnClick;

            tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += OnTagOnFolderTapped;
        }


        private void SetBindings(DetailFolderPageViewModel viewModel)
        {
            viewModel.ToggleSnackbarAction = (str) => ToggleSnackbar(str);
            viewModel.ToggleFolderSnackbarAction = (num) => ToggleFolderSnackbar(num);
            viewModel.ToggleCvWindowAction = () => ToggleCvWindow();
            viewModel.ClosePaidDownloadCvWindowAction = (string cvKey) => ClosePaidDownloadCvWindow(cvKey);
            viewModel.ToggleDownloadCvPopup = () => ToggleDownloadCvPopup(viewModel.FolderModel.Title, viewModel.CurrentDownloadCvOption, viewModel.IsFolderCreatedByAgency());
            viewModel.CloseDownloadCvPopupAction = () => CloseDownloadCvPopup();
            viewModel.CloseLearnMorePopupAction = () => CloseLearnMorePopup();
            viewModel.FolderViewSourceChanged = () => FolderSourceChanged();
            viewModel.FolderViewSetCandidatStateAction = (critreria, newState) => SetCandidatState(critreria, newState);
            viewModel.StartProgressBarOnFolderView = () => StartProgressBarOnFolderView();
            viewModel.StopProgressBarOnFolderView = () => StopProgressBarOnFolderView();
            viewModel.ListHasItem();
            viewModel.SendNewMessageAction = () => SendNewMessage();
            viewModel.ToggleMessageSnackbarAction = (arg1) => ToggleMessageSnackbar(arg1);
            viewModel.ShowMessageErrorSnackbarAction = () => ShowMessageErrorSnackbar();
        }
    }
}
