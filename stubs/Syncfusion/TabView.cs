// Stand-in for Syncfusion's SfTabView and SfTabItem (Syncfusion.XForms.TabView): a row of tappable tab headers
// above the tabs' contents, of which only the selected one is visible; a tap on a header selects its tab and
// raises SelectionChanged.
using System;
using System.Collections.ObjectModel;
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace Syncfusion.XForms.TabView
{
    public class SfTabView : Grid
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex),
            typeof(int), typeof(SfTabView), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfTabView)b).OnSelectedIndexChanged((int)n));

        readonly Grid headers = new Grid { ColumnSpacing = 0 };
        readonly Grid contents = new Grid();

        public SfTabView()
        {
            SyncfusionLicenseProvider.ValidateLicense();
            RowSpacing = 0;
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            Children.Add(headers, 0, 0);
            Children.Add(contents, 0, 1);
            Items.CollectionChanged += (sender, e) => Refresh();
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public ObservableCollection<SfTabItem> Items { get; } = new ObservableCollection<SfTabItem>();

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        /// <summary>
        /// VisibleHeaderCount and DisplayMode are only stored: every header takes an equal column,
        /// unlike SfTabView, which shows that many headers at a time and scrolls the rest.
        /// </summary>
        public int VisibleHeaderCount { get; set; }

        public TabDisplayMode DisplayMode { get; set; }

        void Refresh()
        {
            headers.Children.Clear();
            headers.ColumnDefinitions.Clear();
            contents.Children.Clear();
            for (var i = 0; i < Items.Count; i++)
            {
                var index = i;
                // ImageSource is never shown: a header without HeaderContent is just the Title
                // label, unlike SfTabView, which shows the image with the text in ImageWithText
                // mode.
                var header = new ContentView { Content = Items[i].HeaderContent ?? new Label { Text = Items[i].Title } };
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, e) => SelectedIndex = index;
                header.GestureRecognizers.Add(tap);
                headers.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                headers.Children.Add(header, i, 0);
                if (Items[i].Content != null)
                    contents.Children.Add(Items[i].Content);
            }
            ShowSelected();
        }

        void OnSelectedIndexChanged(int index)
        {
            ShowSelected();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(index));
        }

        void ShowSelected()
        {
            for (var i = 0; i < Items.Count; i++)
                if (Items[i].Content != null)
                    Items[i].Content.IsVisible = i == SelectedIndex;
        }
    }

    public class SfTabItem
    {
        public string Title { get; set; }

        public ImageSource ImageSource { get; set; }

        public View HeaderContent { get; set; }

        public View Content { get; set; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }

    public enum TabDisplayMode
    {
        ImageWithText
    }
}
