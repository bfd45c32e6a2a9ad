// Stand-in for Syncfusion's SfPopupLayout, PopupView and PopupStyle (Syncfusion.XForms.PopupLayout): the
// layout shows its Content; while open, the view made from PopupView.ContentTemplate is a child on top of it.
// Closing may be cancelled, which keeps the popup open.
using System;
using Syncfusion.Licensing;
using Syncfusion.XForms.Core;
using Xamarin.Forms;

namespace Syncfusion.XForms.PopupLayout
{
    [ContentProperty(nameof(Content))]
    public class SfPopupLayout : Grid
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen),
            typeof(bool), typeof(SfPopupLayout), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfPopupLayout)b).OnIsOpenChanged((bool)n));

        public static readonly BindableProperty RelativePositionProperty = BindableProperty.Create(nameof(RelativePosition),
            typeof(RelativePosition), typeof(SfPopupLayout), RelativePosition.AlignTop);

        View content, popupContent;
        PopupView popupView;
        bool shown;

        public SfPopupLayout()
        {
            SyncfusionLicenseProvider.ValidateLicense();
        }

        public event EventHandler Opened;

        public event EventHandler<CancelEventArgs> Closing;

        public event EventHandler Closed;

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public RelativePosition RelativePosition
        {
            get => (RelativePosition)GetValue(RelativePositionProperty);
            set => SetValue(RelativePositionProperty, value);
        }

        /// <summary>
        /// Only stored: the back button does nothing to the popup here, unlike SfPopupLayout, which
        /// closes the popup on it when this is true.
        /// </summary>
        public bool ClosePopupOnBackButtonPressed { get; set; } = true;

        public View Content
        {
            get => content;
            set
            {
                if (content != null)
                    Children.Remove(content);
                content = value;
                if (content != null)
                    Children.Insert(0, content);
            }
        }

        public PopupView PopupView
        {
            get => popupView;
            set
            {
                RemovePopupContent();
                popupView = value;
                popupContent = null;
                if (shown)
                    AddPopupContent();
            }
        }

        public void Show() => IsOpen = true;

        /// <summary>
        /// The relative view and both offsets are ignored and the popup is added like Show does,
        /// unlike SfPopupLayout, which places it next to that view, shifted by the offsets.
        /// </summary>
        public void ShowRelativeToView(View relativeView, RelativePosition position, double xOffset, double yOffset)
        {
            RelativePosition = position;
            IsOpen = true;
        }

        public void Dismiss() => IsOpen = false;

        void OnIsOpenChanged(bool open)
        {
            if (open == shown)
                return;
            if (!open)
            {
                var args = new CancelEventArgs();
                Closing?.Invoke(this, args);
                if (args.Cancel)
                {
                    IsOpen = true;
                    return;
                }
            }

            shown = open;
            if (open)
            {
                AddPopupContent();
                Opened?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                RemovePopupContent();
                Closed?.Invoke(this, EventArgs.Empty);
            }
        }

        void AddPopupContent()
        {
            var template = popupView?.ContentTemplate;
            // An empty <DataTemplate /> has nothing to load.
            if (popupContent == null && template != null && ((Xamarin.Forms.Internals.IDataTemplate)template).LoadTemplate != null)
                popupContent = template.CreateContent() as View;
            if (popupContent != null)
                Children.Add(popupContent);
        }

        void RemovePopupContent()
        {
            if (popupContent != null)
                Children.Remove(popupContent);
        }
    }

    public class PopupView : View
    {
        /// <summary>
        /// These settings are only stored: the popup here has no header, footer, sizing, animation
        /// or border, unlike PopupView, which draws a header and a footer around its content by
        /// default.
        /// </summary>
        public bool ShowHeader { get; set; } = true;

        public bool ShowFooter { get; set; } = true;

        public AutoSizeMode AutoSizeMode { get; set; }

        public double StartY { get; set; }

        public AnimationMode AnimationMode { get; set; }

        public bool IsFullScreen { get; set; }

        public PopupStyle PopupStyle { get; set; } = new PopupStyle();

        public DataTemplate ContentTemplate { get; set; }
    }

    public class PopupStyle
    {
        public Color BorderColor { get; set; }

        public double BorderThickness { get; set; }

        public double CornerRadius { get; set; }

        public bool HasShadow { get; set; }
    }

    public enum RelativePosition
    {
        AlignTop,
        AlignBottomLeft
    }

    public enum AutoSizeMode
    {
        Height,
        Width
    }

    public enum AnimationMode
    {
        None,
        SlideOnBottom
    }
}
