// Stand-in for Syncfusion's SfComboBox (Syncfusion.XForms.ComboBox): shows the selected item's text (or the
// watermark) in a tappable label; a tap opens a drop-down of tappable item views, and a tap on one selects
// it and closes the drop-down; an open drop-down follows a new data source.
using System;
using System.Collections;
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    public class SfComboBox : ContentView
    {
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource),
            typeof(IEnumerable), typeof(SfComboBox), null,
            propertyChanged: (b, o, n) => ((SfComboBox)b).FillDropDown());

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem),
            typeof(object), typeof(SfComboBox), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfComboBox)b).OnSelectedItemChanged(n));

        static readonly BindablePropertyKey SelectedValuePropertyKey = BindableProperty.CreateReadOnly(nameof(SelectedValue),
            typeof(object), typeof(SfComboBox), null);

        public static readonly BindableProperty SelectedValueProperty = SelectedValuePropertyKey.BindableProperty;

        readonly Label text = new Label();
        readonly StackLayout dropDown = new StackLayout { Spacing = 0 };
        string watermark, displayMemberPath;
        bool open;

        public SfComboBox()
        {
            SyncfusionLicenseProvider.ValidateLicense();
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => ToggleDropDown();
            text.GestureRecognizers.Add(tap);
            Content = new StackLayout { Spacing = 0, Children = { text, dropDown } };
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public IEnumerable DataSource
        {
            get => (IEnumerable)GetValue(DataSourceProperty);
            set => SetValue(DataSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>The selected item (no value path is set by the callers).</summary>
        public object SelectedValue => GetValue(SelectedValueProperty);

        public string DisplayMemberPath
        {
            get => displayMemberPath;
            set { displayMemberPath = value; ShowSelection(); }
        }

        public string Watermark
        {
            get => watermark;
            set { watermark = value; ShowSelection(); }
        }

        public DataTemplate ItemTemplate { get; set; }

        public SuggestionMode SuggestionMode { get; set; }

        public SuggestionBoxPlacement SuggestionBoxPlacement { get; set; }

        /// <summary>
        /// IsEditableMode is only stored, so the text stays a label that cannot be typed into,
        /// unlike SfComboBox, which lets the user edit the text in editable mode.
        /// </summary>
        public bool IsEditableMode { get; set; }

        public bool IgnoreDiacritic { get; set; }

        /// <summary>
        /// These colors and sizes are only stored and never applied to the label or the drop-down,
        /// unlike SfComboBox, which draws its text, border and items with them.
        /// </summary>
        public Color TextColor { get; set; }

        public Color BorderColor { get; set; }

        public Color IndicatorTextColor { get; set; }

        public Color ClearButtonColor { get; set; }

        public Color SelectedDropDownItemColor { get; set; }

        public double TextSize { get; set; }

        public double DropDownTextSize { get; set; }

        void ToggleDropDown()
        {
            if (!IsEnabled)
                return;
            open = !open;
            FillDropDown();
        }

        void FillDropDown()
        {
            dropDown.Children.Clear();
            if (!open || DataSource == null)
                return;
            foreach (var item in DataSource)
            {
                View view;
                if (ItemTemplate != null)
                {
                    view = (View)ItemTemplate.CreateContent();
                    view.BindingContext = item;
                }
                else
                    view = new Label { Text = DisplayText(item) };
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, e) =>
                {
                    open = false;
                    dropDown.Children.Clear();
                    SelectedItem = item;
                };
                view.GestureRecognizers.Add(tap);
                dropDown.Children.Add(view);
            }
        }

        void OnSelectedItemChanged(object item)
        {
            SetValue(SelectedValuePropertyKey, item);
            ShowSelection();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(item));
        }

        void ShowSelection() => text.Text = SelectedItem == null ? Watermark : DisplayText(SelectedItem);

        string DisplayText(object item) => (string.IsNullOrEmpty(DisplayMemberPath)
            ? item : item.GetType().GetProperty(DisplayMemberPath)?.GetValue(item))?.ToString();
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public enum SuggestionMode
    {
        StartsWith
    }

    public enum SuggestionBoxPlacement
    {
        Bottom
    }
}
