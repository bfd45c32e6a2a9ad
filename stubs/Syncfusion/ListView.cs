// Stand-in for Syncfusion's SfListView (Syncfusion.ListView.XForms): builds one view per item (and per group
// header when its DataSource groups) from the templates; a tap on an item selects it, raises ItemTapped and
// runs TapCommand with the same ItemTappedEventArgs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public class SfListView : ScrollView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource),
            typeof(IEnumerable), typeof(SfListView), null,
            propertyChanged: (b, o, n) => ((SfListView)b).OnItemsSourceChanged(o as INotifyCollectionChanged, n as INotifyCollectionChanged));

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem),
            typeof(object), typeof(SfListView), null, BindingMode.TwoWay);

        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand),
            typeof(ICommand), typeof(SfListView));

        readonly StackLayout rows = new StackLayout { Spacing = 0 };
        DataTemplate itemTemplate, groupHeaderTemplate;
        global::Syncfusion.DataSource.DataSource dataSource;

        public SfListView()
        {
            SyncfusionLicenseProvider.ValidateLicense();
            Content = rows;
            DataSource = new global::Syncfusion.DataSource.DataSource();
        }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public ICommand TapCommand
        {
            get => (ICommand)GetValue(TapCommandProperty);
            set => SetValue(TapCommandProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => itemTemplate;
            set { itemTemplate = value; Refresh(); }
        }

        public DataTemplate GroupHeaderTemplate
        {
            get => groupHeaderTemplate;
            set { groupHeaderTemplate = value; Refresh(); }
        }

        public global::Syncfusion.DataSource.DataSource DataSource
        {
            get => dataSource;
            set
            {
                if (dataSource != null)
                    dataSource.GroupDescriptors.CollectionChanged -= OnCollectionChanged;
                dataSource = value;
                if (dataSource != null)
                    dataSource.GroupDescriptors.CollectionChanged += OnCollectionChanged;
                Refresh();
            }
        }

        /// <summary>
        /// IsStickyGroupHeader and GroupHeaderSize are only stored: no group header is pinned while
        /// scrolling and no header row is sized, unlike SfListView, which does both.
        /// </summary>
        public bool IsStickyGroupHeader { get; set; }

        public double GroupHeaderSize { get; set; }

        void OnItemsSourceChanged(INotifyCollectionChanged oldSource, INotifyCollectionChanged newSource)
        {
            if (oldSource != null)
                oldSource.CollectionChanged -= OnCollectionChanged;
            if (newSource != null)
                newSource.CollectionChanged += OnCollectionChanged;
            Refresh();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Refresh();

        void Refresh()
        {
            // Each change clears and rebuilds one view per item, with no virtualization, unlike
            // SfListView, which reuses item views as the list scrolls.
            rows.Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
                return;

            var items = ItemsSource.Cast<object>().Select((item, index) => (item, index)).ToList();
            // Grouped by the first descriptor, groups in the order their first item comes.
            var descriptor = DataSource?.GroupDescriptors.FirstOrDefault();
            if (descriptor == null)
            {
                foreach (var (item, index) in items)
                    rows.Children.Add(CreateItemView(item, index));
                return;
            }

            // A second descriptor adds no inner level of groups, unlike SfListView, which groups
            // by each descriptor in turn.
            foreach (var group in items.GroupBy(entry => descriptor.GetKey(entry.item)))
            {
                if (GroupHeaderTemplate != null)
                    rows.Children.Add(CreateView(GroupHeaderTemplate, new GroupResult(group.Key, group.Select(entry => entry.item).ToList())));
                foreach (var (item, index) in group)
                    rows.Children.Add(CreateItemView(item, index));
            }
        }

        View CreateItemView(object item, int index)
        {
            var view = CreateView(ItemTemplate, item);
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => OnItemTapped(item, index);
            view.GestureRecognizers.Add(tap);
            return view;
        }

        View CreateView(DataTemplate template, object context)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(context, this);
            var content = template.CreateContent();
            var view = content is ViewCell cell ? cell.View : (View)content;
            view.BindingContext = context;
            return view;
        }

        void OnItemTapped(object item, int index)
        {
            SelectedItem = item;
            var args = new ItemTappedEventArgs(item, index);
            ItemTapped?.Invoke(this, args);
            if (TapCommand?.CanExecute(args) == true)
                TapCommand.Execute(args);
        }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData, int itemIndex)
        {
            ItemData = itemData;
            ItemIndex = itemIndex;
        }

        public object ItemData { get; }

        public int ItemIndex { get; }
    }

    /// <summary>A group of the list: the BindingContext of its group header.</summary>
    public class GroupResult
    {
        public GroupResult(object key, IList<object> items)
        {
            Key = key;
            Items = items;
        }

        public object Key { get; }

        public IList<object> Items { get; }
    }
}
