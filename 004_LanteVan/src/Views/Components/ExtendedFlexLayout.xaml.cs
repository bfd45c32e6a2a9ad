/*
 * Shows the items of ItemsSource as closable tags that wrap onto new lines, treating every item as
 * a CartoucheFermable. Setting ItemsSource rebuilds all children and moves the change handler from
 * the old list to the new one. When the list raises notifications, an addition appends a tag for
 * its last item and a removal rebuilds every tag. Each tag's close button removes its item from
 * ItemsSource and its view from the layout.
 */
using System;
using LanteVan.ViewModels;
using Prism.Commands;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace LanteVan.Views.Components
{
    /// <summary>
    /// Layout de controle fournisseur d'un scrollview a la maniere d'un listview
    /// </summary>
    public class ExtendedFlexLayout : FlexLayout
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource),
                                    typeof(IList),
                                    typeof(ExtendedFlexLayout),
                                    null,
                                    propertyChanged: OnItemsSourceChanged);

        public IList ItemsSource
        {
            get => (IList)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public static readonly BindableProperty ItemTemplateProperty =
                   BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ExtendedFlexLayout), null);

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldVal, object newVal)
        {
            var flexLayout = (ExtendedFlexLayout)bindable;

            // Detaching from the previous list first stops a replaced collection from still adding
            // or rebuilding tags here.
            if (oldVal != null)
            {
                if (oldVal is INotifyCollectionChanged collection)
                {
                    collection.CollectionChanged -= flexLayout.ItemChangedWithBindableSource;
                }
            }


            if (newVal != null)
            {
                if (newVal is INotifyCollectionChanged collection)
                {
                    // Only lists implementing INotifyCollectionChanged are followed. A plain IList
                    // is drawn once here and afterwards changes on screen only through the close
                    // buttons or a new assignment.
                    collection.CollectionChanged += flexLayout.ItemChangedWithBindableSource;
                }
            }

            IEnumerable enumerable = newVal as IEnumerable;

            flexLayout.Children.Clear();

            if (enumerable != null)
            {
                foreach (var item in enumerable)
                    flexLayout.Children.Add(flexLayout.CreateChildView(item));
            }
        }

        /// <summary>
        /// Only Add and Remove are handled, so actions such as Replace, Move or Reset leave the
        /// children as they are.
        /// </summary>
        void ItemChangedWithBindableSource(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && sender != null)
            {
                var items = sender as IList<CartoucheFermable>;
                // Builds a view only for the last element, so an item appended at the end gives
                // one new tag. With three entries after the add, only the third is drawn.
                if(items.Count > 0)
                    Children.Add(CreateChildView(items.Last()));
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove && sender != null)
            {
                // A removal rebuilds all tags from the current list rather than finding the
                // removed one, so the order on screen matches the list again.
                Children.Clear();
                var items = sender as IList<CartoucheFermable>;
                foreach(var element in items)
                    Children.Add(CreateChildView(element));
            }
        }

        public void OnChangedNotStatic(object sender)
        {
            
        }

        public ExtendedFlexLayout()
        {
            Wrap = FlexWrap.Wrap;
        }

        /// <summary>
        /// Construction des éléments de la liste
        /// </summary>
        /// <param name="item">Element</param>
        /// <returns>Visuel</returns>
        private View CreateChildView(object item)
        {
            var element = item as CartoucheFermable;
            Grid gridContainer = new Grid();

            var litleFrame = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0),
                Padding = new Thickness(2.5, 4)

            };

            // One auto row and two auto columns size the cell to its content, with the text in
            // column 0 and the close button in column 1.
            gridContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            gridContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            gridContainer.VerticalOptions = LayoutOptions.Center;
            gridContainer.HorizontalOptions = LayoutOptions.Center;
            gridContainer.BackgroundColor = element.BackColor;
            gridContainer.Padding = new Thickness(5);

            gridContainer.Children.Add(new Label
            {
                VerticalOptions = LayoutOptions.Center,
                FontSize = 15,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                Text = element.Text,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1
            });

            gridContainer.Children.Add(new ImageButton
            {
                BackgroundColor = Color.Transparent,
                Source = "cv_detail_contact_close",
                HeightRequest = 13,
                WidthRequest = 13,
                Command = new Command(() =>
                {
                    // If ItemsSource raises a Remove notification, the handler has already rebuilt
                    // the children before the next line runs, so that line finds nothing to
                    // remove. With a list that does not notify, that line is what takes the tag
                    // off screen.
                    ItemsSource.Remove(item);
                    Children.Remove(litleFrame);
                }),
            }, 1, 0);

            // The outer StackLayout is the view that is returned and removed. Its padding of 2.5
            // horizontally and 4 vertically acts as the gap between neighbouring tags.
            litleFrame.Children.Add(gridContainer);

            return litleFrame;
        }
    }
}
