// Stand-in for Xamarin.CommunityToolkit's Expander (Xamarin.CommunityToolkit.UI.Views): a tappable Header that
// toggles IsExpanded, and below it the Content (or the view made once from ContentTemplate), a child only
// while expanded.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public class Expander : StackLayout
    {
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded),
            typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((Expander)b).ShowContent());

        readonly ContentView header = new ContentView();
        View content, templatedContent, shownContent;
        DataTemplate contentTemplate;

        public Expander()
        {
            Spacing = 0;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => IsExpanded = !IsExpanded;
            header.GestureRecognizers.Add(tap);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public View Header
        {
            get => header.Content;
            set
            {
                header.Content = value;
                if (!Children.Contains(header))
                    Children.Insert(0, header);
            }
        }

        public View Content
        {
            get => content;
            set { content = value; ShowContent(); }
        }

        public DataTemplate ContentTemplate
        {
            get => contentTemplate;
            set { contentTemplate = value; templatedContent = null; ShowContent(); }
        }

        void ShowContent()
        {
            View view = null;
            if (IsExpanded)
                view = Content ?? (templatedContent = templatedContent ?? ContentTemplate?.CreateContent() as View);
            if (view == shownContent)
                return;
            // The content is added or removed at once, unlike the toolkit's Expander, which
            // animates opening and closing.
            if (shownContent != null)
                Children.Remove(shownContent);
            shownContent = view;
            if (view != null)
                Children.Add(view);
        }
    }
}
