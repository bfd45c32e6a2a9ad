/*
 * Builds in code the card shown for each proposal in itemsListView: a header with icon and title,
 * an optional author line, and a grey rounded box that holds the message, its date and a status
 * row. The status row pairs an icon with the status text and a date. Every value comes from
 * bindings resolved against the item each cell is bound to. Two converters taken from the
 * application resources drive visibility and the status-based choices. The card is nested in a
 * white shadowed frame and wrapped in a ViewCell.
 */
using LanteVan.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanteVan.Pages.ListProposalsWithoutOffer;

public partial class ListProposalsWithoutOffer : ContentPage
{
    /// <summary>
    /// The proposal card of itemsListView; the constructor calls it after InitializeComponent.
    /// </summary>
    void CreateItemTemplate()
    {
        // The factory runs once per cell the list creates, so each cell gets its own view tree,
        // and cells can be reused for other items through their binding context.
        itemsListView.ItemTemplate = new DataTemplate(() =>
        {
            // Both converters are looked up by key each time a cell is built, so the keys must
            // exist in the application resources. The casts require the entries to be
            // IValueConverter instances.
            var isNotNullOrEmptyConverter = (IValueConverter)Application.Current.Resources[
                        "IsNotNullOrEmptyStringToBoolConverter"];
            var enumToStringConverter = (IValueConverter)Application.Current.Resources[
                        "EnumToStringConverter"];

            var image = new Image();
            image.Source = "proposal_list_card";
            image.HeightRequest = 15;
            // One colour is shared by the title and the status label so both stay the same dark
            // tone.
            Color labelTitdetColor = UIConstants.CHARCOAL_BLACK;
            var title = new Label
            {
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = labelTitdetColor
            };
            // Tail truncation keeps a long title on one line next to the icon.
            title.SetBinding(Label.TextProperty, "VisitCardTitle");
            var labelTitle = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 5, 10, 0),
                Children = { image, title }
            };

            var cardLayout = new StackLayout();
            cardLayout.Children.Add(labelTitle);

            // The negative top margin pulls the author line up against the title row. The left
            // margin of 25 indents it past the 10 used by the header.
            var createdByText = new Label
            {
                Margin = new Thickness(25, -5, 10, 0)
            };
            createdByText.SetBinding(Label.TextProperty, "ProfilName");
            // The line is hidden through the converter when ProfilName is empty, so a card without
            // an author takes no space.
            createdByText.SetBinding(Label.IsVisibleProperty, new Binding(
                "ProfilName",
                converter: isNotNullOrEmptyConverter));
            cardLayout.Children.Add(createdByText);

            // This grey rounded box holds everything below the header: the message block first,
            // then the status row.
            var frameColored = new Frame
            {
                BackgroundColor = UIConstants.LIGHT_GRAY,
                CornerRadius = 15,
                Margin = new Thickness(10, 0, 10, 10),
                Padding = new Thickness(10, 5),
                HasShadow = false
            };
            var proposalMessageLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                Spacing = 0,
            };
            var proposalMessageFrameLayout = new StackLayout
            {
                Margin = new Thickness(0, 3, 0, 0)
            };
            // This sets visibility on the whole message block, not just the label, so the text,
            // its date and the separator disappear together when ProposalMessage is empty.
            proposalMessageFrameLayout.SetBinding(
                Label.IsVisibleProperty,
                new Binding("ProposalMessage", converter: isNotNullOrEmptyConverter));
            // At most two lines of the message show, and longer text ends in an ellipsis.
            var proposalMessageText = new Label
            {
                FontSize = 12,
                MaxLines = 2,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            proposalMessageText.SetBinding(Label.TextProperty, "ProposalMessage");
            proposalMessageFrameLayout.Children.Add(proposalMessageText);

            var datePostedText = new Label
            {
                FontSize = 10
            };
            // The date is written with a two-digit day, a two-digit month and a four-digit year
            // after the fixed prefix "Vous le ".
            datePostedText.SetBinding(Label.TextProperty, new Binding(
                "CreationDate",
                stringFormat: "Vous le {0:dd/MM/yyyy}"));

            proposalMessageFrameLayout.Children.Add(datePostedText);
            // The half-unit grey line separates the message block from the status row under it.
            var bothline = new BoxView
            {
                HeightRequest = 0.5,
                BackgroundColor = Color.LightGray,
                Margin = new Thickness(0)
            };
            proposalMessageFrameLayout.Children.Add(bothline);

            proposalMessageLayout.Children.Add(proposalMessageFrameLayout);

            // EndAndExpand pushes the status row to the bottom of the grey box.
            var statusLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.EndAndExpand,
                Spacing = 1
            };
            var statusImage = new Image
            {
                HeightRequest = 20,
            };
            // The parameter holds four pipe-separated entries for the Status value. They line up
            // by position with the four entries of the date visibility binding below, so both
            // lists must keep the same order and length.
            statusImage.SetBinding(Image.SourceProperty, new Binding(
                "Status",
                converter: enumToStringConverter,
                converterParameter: "proposal_send_icon_read|proposal_send_icon_accepted|proposal_send_icon_rejected|proposal_send_icon_accepted"));
            statusLayout.Children.Add(statusImage);

            var statusMessageLayout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.Center
            };
            var statusMessageLabel = new Label
            {
                Margin = new Thickness(5, 3),
                FontAttributes = FontAttributes.Bold,
                FontSize = 13,
                TextColor = labelTitdetColor
            };
            statusMessageLabel.SetBinding(Label.TextProperty, "StatusText");
            statusMessageLayout.Children.Add(statusMessageLabel);

            var dateLabel = new Label
            {
                Margin = new Thickness(5, 0),
                FontSize = 11,
                TextColor = Color.Gray
            };
            // The application date gets the prefix "Le " and the same day/month/year format as the
            // message date.
            dateLabel.SetBinding(Label.TextProperty, new Binding(
                "DateCandidature",
                stringFormat: "Le {0:dd/MM/yyyy}"));
            // Only the fourth entry is "true", so the application date shows only for the status
            // in the fourth position, the same position as the last icon above.
            dateLabel.SetBinding(Label.IsVisibleProperty, new Binding(
                "Status",
                converter: enumToStringConverter,
                converterParameter: "false|false|false|true"));
            statusMessageLayout.Children.Add(dateLabel);

            statusLayout.Children.Add(statusMessageLayout);

            proposalMessageLayout.Children.Add(statusLayout);

            frameColored.Content = proposalMessageLayout;

            cardLayout.Children.Add(frameColored);

            // The outer white frame with shadow and a margin of 5 separates adjacent cards in the
            // list.
            var frame = new Frame
            {
                BackgroundColor = Color.White,
                CornerRadius = 0,
                Margin = new Thickness(5, 5, 5, 5),
                Padding = new Thickness(0, 0, 0, 0),
                HasShadow = true
            };
            frame.Content = cardLayout;

            return new ViewCell
            {
                View = frame
            };
        });
    }
}
