// Stand-in for Syncfusion's SfPdfViewer (Syncfusion.SfPdfViewer.XForms): reads the document given in
// InputFileStream and shows one line with its page count (the /Type /Page objects it holds), or its size
// in bytes when it holds none.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace Syncfusion.SfPdfViewer.XForms
{
    public class SfPdfViewer : ContentView
    {
        public static readonly BindableProperty InputFileStreamProperty = BindableProperty.Create(nameof(InputFileStream),
            typeof(Stream), typeof(SfPdfViewer), null,
            propertyChanged: (b, o, n) => ((SfPdfViewer)b).Load((Stream)n));

        readonly Label summary = new Label();

        public SfPdfViewer()
        {
            SyncfusionLicenseProvider.ValidateLicense();
            Content = summary;
        }

        public Stream InputFileStream
        {
            get => (Stream)GetValue(InputFileStreamProperty);
            set => SetValue(InputFileStreamProperty, value);
        }

        /// <summary>
        /// BookmarkNavigationEnabled, Toolbar and the item lists are only stored: no toolbar or
        /// bookmark pane is shown, unlike SfPdfViewer, whose built-in toolbar shows by default.
        /// </summary>
        public bool BookmarkNavigationEnabled { get; set; }

        public Toolbar Toolbar { get; } = new Toolbar();

        public IList<object> Items { get; } = new List<object>();

        public IList<object> LeftItems { get; } = new List<object>();

        void Load(Stream stream)
        {
            if (stream == null)
            {
                summary.Text = null;
                return;
            }
            byte[] bytes;
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                bytes = copy.ToArray();
            }
            var pages = Regex.Matches(Encoding.ASCII.GetString(bytes), @"/Type\s*/Page(?![A-Za-z])").Count;
            summary.Text = pages > 0 ? $"Document PDF : {pages} page(s)" : $"Document : {bytes.Length} octets";
        }
    }

    public class Toolbar
    {
        public bool Enabled { get; set; } = true;
    }

    public class NextPageButtonItem
    {
        public SfPdfViewerIcon SfPdfViewerIcon { get; set; }
    }

    public enum SfPdfViewerIcon
    {
        ArrowDown
    }
}
