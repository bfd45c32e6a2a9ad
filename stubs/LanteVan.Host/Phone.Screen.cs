// Stands in for the Android renderers and the phone's screen: shows the pages (they count as shown, appear and
// disappear), builds the items of the lists from their templates, and prints the page on top as numbered lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanteVan.Host
{
    public partial class Phone
    {
        static readonly Type Drawable = Type.GetType("LanteVan.Droid.Resource+Drawable, LanteVan.Droid");
        readonly Dictionary<int, object> _targets = new Dictionary<int, object>();
        readonly Dictionary<ListView, Dictionary<object, Cell>> _cells = new Dictionary<ListView, Dictionary<object, Cell>>();
        readonly Dictionary<ItemsView, Dictionary<object, View>> _itemViews = new Dictionary<ItemsView, Dictionary<object, View>>();
        readonly Dictionary<ItemsView, int> _thresholds = new Dictionary<ItemsView, int>();
        readonly Dictionary<CarouselView, object> _carousels = new Dictionary<CarouselView, object>();
        List<Page> _shown = new List<Page>();
        HashSet<Element> _seen;
        StringBuilder _out;
        string _screen;
        bool _changed;

        class ListItem
        {
            public ListView List;
            public int Index;
            public Cell Cell;
        }

        class Item
        {
            public SelectableItemsView View;
            public object Data;
        }

        bool Render()
        {
            _changed = false;
            _out = new StringBuilder();
            _targets.Clear();
            _seen = new HashSet<Element>();
            try
            {
                var shown = ShownPages();
                foreach (var page in shown)
                    page.IsPlatformEnabled = true;
                foreach (var page in Enumerable.Reverse(_shown).Except(shown).ToList())
                {
                    page.SendDisappearing();
                    _changed = true;
                }
                var previous = _shown;
                _shown = shown;
                foreach (var page in shown.Except(previous))
                {
                    page.SendAppearing();
                    _changed = true;
                }
                var top = shown.LastOrDefault();
                _out.AppendLine("== " + top?.Title + " ==");
                Walk(top, 0);
                foreach (var open in _alerts)
                    if (open is AlertArguments alert)
                    {
                        _out.AppendLine("-- alert: " + Flat(alert.Title));
                        Line(1, null, alert.Message);
                        Line(1, null, string.Concat(new[] { alert.Accept, alert.Cancel }.Where(b => b != null).Select(b => "[" + b + "] ")));
                    }
                    else if (open is ActionSheetArguments sheet)
                    {
                        _out.AppendLine("-- action sheet: " + Flat(sheet.Title));
                        var buttons = new[] { sheet.Destruction }.Concat(sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { sheet.Cancel });
                        Line(1, null, string.Concat(buttons.Where(b => b != null).Select(b => "[" + b + "] ")));
                    }
            }
            finally
            {
                _screen = _out.ToString();
            }
            return _changed;
        }

        // The pages on screen, outermost first: the main page or the top modal page, then each container's current page.
        List<Page> ShownPages()
        {
            var pages = new List<Page>();
            var main = App?.MainPage;
            var page = main?.Navigation.ModalStack.LastOrDefault() ?? main;
            while (page != null)
            {
                pages.Add(page);
                page = page is NavigationPage navigation ? navigation.CurrentPage
                    : page is MultiPage<Page> tabs ? tabs.CurrentPage
                    : page is FlyoutPage flyout ? (flyout.IsPresented ? flyout.Flyout : flyout.Detail)
                    : null;
            }
            return pages;
        }

        void Walk(Element element, int depth)
        {
            // Nothing is measured or laid out: elements print in tree order, and only IsVisible
            // set to false hides one. On a phone, an element of zero size, zero opacity or placed
            // off the screen is not seen either, but here it still prints.
            if (element == null || !_seen.Add(element) || element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    Line(depth, Touchable(label), Transform(label.TextType == TextType.Html ? PlainText(text) : text, label.TextTransform));
                    return;
                case Button button:
                    Line(depth, button, "button" + (!string.IsNullOrEmpty(button.Text) ? ": " + Transform(button.Text, button.TextTransform)
                        : button.ImageSource != null ? ": " + ImageName(button.ImageSource) : Under(button)) + Disabled(button));
                    return;
                case ImageButton imageButton:
                    Line(depth, imageButton, "image button: " + ImageName(imageButton.Source) + Disabled(imageButton));
                    return;
                case Image image:
                    if (image.Source != null || Touchable(image) != null)
                        Line(depth, Touchable(image), "image: " + ImageName(image.Source));
                    return;
                case Entry entry:
                    Line(depth, entry, "entry: " + Input(entry.Text, entry.Placeholder, entry.IsPassword) + Disabled(entry));
                    return;
                case Editor editor:
                    Line(depth, editor, "editor: " + Input(editor.Text, editor.Placeholder, false) + Disabled(editor));
                    return;
                case SearchBar search:
                    Line(depth, search, "search: " + Input(search.Text, search.Placeholder, false) + Disabled(search));
                    return;
                case Switch toggle:
                    Line(depth, toggle, "switch: " + (toggle.IsToggled ? "on" : "off") + Disabled(toggle));
                    return;
                case CheckBox check:
                    Line(depth, check, "checkbox: " + (check.IsChecked ? "[x]" : "[ ]") + Disabled(check));
                    return;
                case DatePicker date:
                    Line(depth, date, "date: " + date.Date.ToString(date.Format) + Disabled(date));
                    return;
                case ActivityIndicator activity:
                    if (activity.IsRunning)
                        Line(depth, null, "(busy)");
                    return;
                case WebView web:
                    WebLines(web, depth);
                    return;
                case ListView list:
                    ListLines(list, depth);
                    return;
                case CarouselView carousel:
                    CarouselLines(carousel, depth);
                    return;
                case ItemsView items:
                    ItemsLines(items, depth);
                    return;
            }
            if (Touchable(element as View) != null)
                Line(depth++, element, "(" + element.GetType().Name + ")");
            foreach (var child in Children(element))
                Walk(child, depth);
        }

        // A button with neither text nor image laid over labels of its grid: their text.
        static string Under(Button button)
        {
            if (!(button.Parent is Grid grid))
                return "";
            int row = Grid.GetRow(button), column = Grid.GetColumn(button);
            var labels = grid.Children.OfType<Label>().Where(l => l.IsVisible && !string.IsNullOrEmpty(l.Text)
                && Grid.GetRow(l) >= row && Grid.GetRow(l) < row + Grid.GetRowSpan(button)
                && Grid.GetColumn(l) >= column && Grid.GetColumn(l) < column + Grid.GetColumnSpan(button));
            return labels.Any() ? " over \"" + string.Join(" ", labels.Select(l => l.Text)) + "\"" : "";
        }

        static IEnumerable<Element> Children(Element element)
        {
            var children = ((IElementController)element).LogicalChildren.ToList();
            switch (element)
            {
                case ContentPage page: children.Add(page.Content); break;
                case ContentView view: children.Add(view.Content); break;
                case ScrollView scroll: children.Add(scroll.Content); break;
                case Layout<View> layout: children.AddRange(layout.Children); break;
            }
            return children;
        }

        /// <summary>
        /// Only tap and swipe recognizers make a view touchable and give it a number. A view with
        /// just pan, pinch or drag gestures, which a phone would serve, gets no number, so no
        /// command can reach it.
        /// </summary>
        static View Touchable(View view) =>
            view != null && view.GestureRecognizers.Any(g => g is TapGestureRecognizer || g is SwipeGestureRecognizer) ? view : null;

        void Line(int depth, object target, string text)
        {
            if (target == null && string.IsNullOrWhiteSpace(text))
                return;
            _out.Append(' ', depth * 2);
            if (target != null)
            {
                _targets[_targets.Count + 1] = target;
                _out.Append('[').Append(_targets.Count).Append("] ");
            }
            _out.AppendLine(Flat(text));
        }

        static string Flat(string text) => Regex.Replace(text ?? "", @"\s*[\r\n]+\s*", " ").Trim();

        static string Disabled(VisualElement element) => element.IsEnabled ? "" : " (disabled)";

        static string Input(string text, string placeholder, bool password) =>
            !string.IsNullOrEmpty(text) ? "\"" + (password ? new string('*', text.Length) : text) + "\"" : "(" + placeholder + ")";

        static string Transform(string text, TextTransform transform) =>
            transform == TextTransform.Uppercase ? text?.ToUpperInvariant() : transform == TextTransform.Lowercase ? text?.ToLowerInvariant() : text;

        static string ImageName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file: return file.File + (DrawableId(file.File) == 0 ? " (unknown image)" : "");
                case UriImageSource uri: return uri.Uri?.ToString();
                case FontImageSource font: return "glyph " + font.Glyph;
                case null: return "(none)";
                default: return "(" + source.GetType().Name + ")";
            }
        }

        // As Android's resource manager does: the drawable's id is the field of Resource.Drawable named as the
        // file without its extension. 005's LanteVan.Droid holds the class; without it every name is unknown.
        static int DrawableId(string file) =>
            Drawable?.GetField(Path.GetFileNameWithoutExtension(file ?? ""))?.GetValue(null) is int id ? id : 0;

        void ListLines(ListView list, int depth)
        {
            var controller = (IListViewController)list;
            Walk(controller.HeaderElement, depth);
            // A cell is made once per item (a recycling list makes a new one at each ask) and then appears; one
            // the list has let go of (its items changed) is made anew.
            var items = list.TemplatedItems;
            if (!_cells.TryGetValue(list, out var cells))
                _cells[list] = cells = new Dictionary<object, Cell>();
            var shown = new Dictionary<object, Cell>();
            for (var i = 0; i < items.Count; i++)
            {
                var data = ((ITemplatedItemsList<Cell>)items).ListProxy[i] ?? i;
                if (!cells.TryGetValue(data, out var cell) || cell.Parent != list)
                {
                    cell = items[i];
                    controller.SendCellAppearing(cell);
                    _changed = true;
                }
                shown[data] = cell;
                Line(depth, new ListItem { List = list, Index = i, Cell = cell }, "item");
                if (cell is ViewCell viewCell)
                    Walk(viewCell.View, depth + 1);
                else if (cell is TextCell textCell)
                    Line(depth + 1, null, textCell.Text + " " + textCell.Detail);
            }
            _cells[list] = shown;
            Walk(controller.FooterElement, depth);
        }

        void CarouselLines(CarouselView carousel, int depth)
        {
            var items = Items(carousel);
            Line(depth, carousel, "carousel " + (items.Count == 0 ? 0 : carousel.Position + 1) + "/" + items.Count);
            if (items.Count == 0)
            {
                Empty(carousel, depth + 1);
                return;
            }
            // As the renderer does: an item the app made current is scrolled to, else the position is shown.
            _carousels.TryGetValue(carousel, out var shownItem);
            var position = !Equals(carousel.CurrentItem, shownItem) && items.Contains(carousel.CurrentItem)
                ? items.IndexOf(carousel.CurrentItem) : Math.Clamp(carousel.Position, 0, items.Count - 1);
            _carousels[carousel] = items[position];
            Set(carousel, CarouselView.PositionProperty, position);
            Set(carousel, CarouselView.CurrentItemProperty, items[position]);
            Walk(ItemView(carousel, items[position], items), depth + 1);
            Threshold(carousel, items.Count, items.Count - 1 - position);
        }

        void ItemsLines(ItemsView view, int depth)
        {
            var structured = view as StructuredItemsView;
            Decoration(structured?.Header, depth);
            var items = Items(view);
            if (items.Count == 0)
                Empty(view, depth);
            var selectable = view as SelectableItemsView;
            foreach (var item in items)
            {
                var touchable = selectable != null && selectable.SelectionMode != SelectionMode.None;
                if (touchable)
                    Line(depth, new Item { View = selectable, Data = item }, "item" + (Equals(selectable.SelectedItem, item) || selectable.SelectedItems.Contains(item) ? " (selected)" : ""));
                Walk(ItemView(view, item, items), touchable ? depth + 1 : depth);
            }
            Decoration(structured?.Footer, depth);
            // Every item is made and printed at once, with no scrolling window such as a phone's
            // list has, so all items count as shown and remaining is 0. The event then fires once
            // for each new item count: a list that grows from 20 to 30 items fires again, but one
            // that stays at 30 does not.
            Threshold(view, items.Count, 0);
        }

        void Decoration(object decoration, int depth)
        {
            if (decoration is View view)
                Walk(view, depth);
            else if (decoration != null)
                Line(depth, null, decoration.ToString());
        }

        void Empty(ItemsView view, int depth) => Decoration(view.EmptyView, depth);

        static List<object> Items(ItemsView view) => view.ItemsSource?.Cast<object>().Where(i => i != null).ToList() ?? new List<object>();

        void Set(BindableObject element, BindableProperty property, object value)
        {
            if (Equals(element.GetValue(property), value))
                return;
            ((IElementController)element).SetValueFromRenderer(property, value);
            _changed = true;
        }

        // What a renderer does once the items near the end are shown.
        void Threshold(ItemsView view, int count, int remaining)
        {
            if (view.RemainingItemsThreshold < 0 || count == 0 || remaining > view.RemainingItemsThreshold
                || _thresholds.TryGetValue(view, out var reached) && reached == count)
                return;
            _thresholds[view] = count;
            view.SendRemainingItemsThresholdReached();
            _changed = true;
        }

        // The view of an item, made once from the ItemTemplate with the item as BindingContext.
        View ItemView(ItemsView owner, object item, List<object> items)
        {
            if (!_itemViews.TryGetValue(owner, out var views))
                _itemViews[owner] = views = new Dictionary<object, View>();
            foreach (var gone in views.Keys.Except(items).ToList())
            {
                owner.RemoveLogicalChild(views[gone]);
                views.Remove(gone);
            }
            // Each item keeps the view first made for it until the item leaves ItemsSource. An
            // Android list instead reuses a few views and binds them to other items as it scrolls.
            if (!views.TryGetValue(item, out var view))
            {
                var template = owner.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, owner) : owner.ItemTemplate;
                var content = template?.CreateContent();
                view = (content as ViewCell)?.View ?? content as View ?? new Label { Text = item.ToString() };
                view.BindingContext = item;
                owner.AddLogicalChild(view);
                views[item] = view;
                _changed = true;
            }
            return view;
        }

        /// <summary>
        /// Android lays out Html text with its own HTML parser. Here script and style blocks are
        /// dropped, line-ending tags become breaks, other tags vanish, entities are decoded and
        /// blank lines are removed. For example,
        /// "&lt;p&gt;a&amp;amp;b&lt;/p&gt;&lt;p&gt;c&lt;/p&gt;" gives "a&amp;b" and "c" on two
        /// lines, which Line then joins into "a&amp;b c".
        /// </summary>
        static string PlainText(string html)
        {
            if (html == null)
                return null;
            var text = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<(br|/p|/div|/h\d|/li|/tr|/title)[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            text = System.Net.WebUtility.HtmlDecode(text);
            return string.Join("\n", text.Split('\n').Select(l => Regex.Replace(l, @"\s+", " ").Trim()).Where(l => l.Length > 0));
        }
    }
}
