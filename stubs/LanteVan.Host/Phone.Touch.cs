// Stands in for the phone's touch screen, keyboard and back key: plays one command on the numbered lines of
// the last screen (tap N, type N text, swipe N left|right, back, answer TEXT, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanteVan.Host
{
    public partial class Phone
    {
        const string Usage = "commands: tap N, type N text, swipe N left|right, back, answer TEXT, quit";

        string Execute(string command)
        {
            var words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var verb = words.FirstOrDefault()?.ToLowerInvariant();
            if (verb == "quit")
            {
                Quit();
                return null;
            }
            if (verb == "back")
                return Back();
            if (verb == "answer")
                return Answer(command.Substring(verb.Length).Trim());
            if (verb != "tap" && verb != "type" && verb != "swipe")
                return Usage;
            if (_alerts.Count > 0)
                return "an alert is open: answer it (or back)";
            if (words.Length < 2 || !int.TryParse(words[1], out var number) || !_targets.TryGetValue(number, out var target))
                return "no element numbered " + words.ElementAtOrDefault(1);
            if (target is VisualElement element && !element.IsEnabled)
                return number + " is disabled";
            if (verb == "tap")
                return Tap(target);
            if (verb == "type")
                return TypeInto(target, words.ElementAtOrDefault(2) ?? "");
            if (Enum.TryParse<SwipeDirection>(words.ElementAtOrDefault(2), true, out var direction))
                return Swipe((Element)(target is ListItem item ? item.Cell : target is Item data ? data.View : target), direction);
            return Usage;
        }

        string Tap(object target)
        {
            switch (target)
            {
                case ListItem item:
                    ((IListViewController)item.List).NotifyRowTapped(item.Index, item.Cell);
                    return null;
                case Item item:
                    if (item.View.SelectionMode == SelectionMode.Single)
                        Set(item.View, SelectableItemsView.SelectedItemProperty, item.Data);
                    else if (!item.View.SelectedItems.Remove(item.Data))
                        item.View.SelectedItems.Add(item.Data);
                    return null;
                case Button button:
                    var buttonController = (IButtonController)button;
                    buttonController.SendPressed();
                    buttonController.SendReleased();
                    buttonController.SendClicked();
                    return null;
                case ImageButton imageButton:
                    imageButton.SendPressed();
                    imageButton.SendReleased();
                    imageButton.SendClicked();
                    return null;
                case Switch toggle:
                    Set(toggle, Switch.IsToggledProperty, !toggle.IsToggled);
                    return null;
                case CheckBox check:
                    Set(check, CheckBox.IsCheckedProperty, !check.IsChecked);
                    return null;
                // On a tap, a phone would open the keyboard or the date dialog; here these fields
                // are filled only by the type command.
                case InputView _:
                case DatePicker _:
                    return "type N text to fill it";
                case View view:
                    // Every tap recognizer on the view fires once, whatever its
                    // NumberOfTapsRequired. So a single tap here also runs a double-tap handler,
                    // which a phone would run only after two taps.
                    var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
                    taps.ForEach(tap => tap.SendTapped(view));
                    return taps.Count == 0 ? "nothing to tap there: swipe it" : null;
            }
            return "nothing to tap there";
        }

        string TypeInto(object target, string text)
        {
            switch (target)
            {
                case DatePicker date:
                    if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out var day))
                        return "not a date: " + text;
                    Set(date, DatePicker.DateProperty, day.Date);
                    return null;
                case Entry _:
                case Editor _:
                case SearchBar _:
                    var input = (View)target;
                    input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                    // The old text is replaced, not added to, in one change, so TextChanged fires
                    // once with the whole text rather than once per keystroke. Completed, or the
                    // search, is then always raised, whereas a phone raises it only when the user
                    // presses the keyboard's action key.
                    Set(input, InputView.TextProperty, text);
                    input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                    if (target is Entry entry)
                        entry.SendCompleted();
                    else if (target is Editor editor)
                        editor.SendCompleted();
                    else
                        ((SearchBar)target).OnSearchButtonPressed();
                    return null;
            }
            return "nothing to type into there";
        }

        string Swipe(Element element, SwipeDirection direction)
        {
            for (; element != null; element = element.Parent)
            {
                if (element is CarouselView carousel && (direction == SwipeDirection.Left || direction == SwipeDirection.Right))
                {
                    var position = carousel.Position + (direction == SwipeDirection.Left ? 1 : -1);
                    if (position < 0 || position >= Items(carousel).Count)
                        return "no item that way";
                    Set(carousel, CarouselView.PositionProperty, position);
                    return null;
                }
                var swipes = (element as View)?.GestureRecognizers.OfType<SwipeGestureRecognizer>().Where(s => s.Direction.HasFlag(direction)).ToList();
                if (swipes?.Count > 0)
                {
                    swipes.ForEach(swipe => swipe.SendSwiped((View)element, direction));
                    return null;
                }
            }
            return "nothing to swipe " + direction.ToString().ToLowerInvariant() + " there";
        }

        // The hardware back key: closes an open alert, else the innermost open popup that closes on back, else the
        // top page handles it, else the navigation pops, else the app quits.
        string Back()
        {
            if (_alerts.Count > 0)
                return Answer(_alerts.Last() is AlertArguments alert ? alert.Cancel : ((ActionSheetArguments)_alerts.Last()).Cancel);
            var popup = Descendants(ShownPages().LastOrDefault()).OfType<SfPopupLayout>().LastOrDefault(p => p.IsOpen && p.ClosePopupOnBackButtonPressed);
            if (popup != null)
            {
                popup.Dismiss();
                return null;
            }
            var main = App.MainPage;
            var modal = main.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed())
                    _ = main.Navigation.PopModalAsync();
            }
            else if (!main.SendBackButtonPressed())
                Quit();
            return null;
        }

        static IEnumerable<Element> Descendants(Element element) =>
            element == null ? Enumerable.Empty<Element>() : new[] { element }.Concat(Children(element).SelectMany(Descendants));

        string Answer(string text)
        {
            bool Is(string button) => button != null && string.Equals(button.Trim(), text, StringComparison.OrdinalIgnoreCase);
            var open = _alerts.LastOrDefault();
            if (open is AlertArguments alert && (Is(alert.Accept) || Is(alert.Cancel) || text == null))
            {
                _alerts.Remove(alert);
                alert.SetResult(Is(alert.Accept));
                return null;
            }
            if (open is ActionSheetArguments sheet)
            {
                var button = new[] { sheet.Destruction, sheet.Cancel }.Concat(sheet.Buttons ?? Enumerable.Empty<string>()).FirstOrDefault(Is);
                if (button != null || text == null)
                {
                    _alerts.Remove(sheet);
                    sheet.SetResult(button);
                    return null;
                }
            }
            return open == null ? "no alert is open" : "no button " + text;
        }
    }
}
