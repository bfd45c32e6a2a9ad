/*
 * Fetches a PDF as a stream when the page is navigated to, using a file name and an id passed as
 * navigation parameters, and exposes it through a bindable property; if the download throws, it
 * navigates back.
 */
using System.IO;
using Network.Facades.EX032;
using Prism.Commands;
using Prism.Navigation;

namespace LanteVan.ViewModels
{
	public class PDFPageViewModel : ViewModelBase
	{

		private Stream _pdfDocumentStream;

		public Stream PdfDocumentStream
		{
			get { return _pdfDocumentStream; }
			set { SetProperty(ref _pdfDocumentStream, value); }
		}


		public PDFPageViewModel(INavigationService navigationService)
			: base(navigationService)
		{
		}

		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			// The "PdfDocumentStream" key carries the file name string, not a stream.
			string pdfFileName = parameters.GetValue<string>("PdfDocumentStream");

			string idRci = parameters.GetValue<string>("idrci");

			try
			{
				PdfDocumentStream = await EX032_RestitutionPFCEM.GetDownloadFile(idRci, pdfFileName, System.Threading.CancellationToken.None);
			}
			catch
			{
				NavigationService.GoBackAsync();
			}
		}
	}
}
