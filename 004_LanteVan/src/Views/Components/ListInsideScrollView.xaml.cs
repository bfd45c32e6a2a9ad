/*
 * Shows a bound list of CartoucheFermable items as a vertical stack of closable tags, each drawn
 * with its item's Text and BackColor and a close button. Setting ItemsSource rebuilds every child
 * and moves the CollectionChanged subscription to the new collection. Later Add notifications
 * insert one tag at the reported index, and any other change rebuilds them all. The close button
 * removes its item from ItemsSource and then its own view, so ItemsSource must be a list that
 * allows removal. Nothing in this class reads ItemTemplate.
 */
using LanteVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Network.Facades.EX006;
using LanteVan.Constants;
using System.Runtime.CompilerServices;

namespace LanteVan.Views.Components
{
    public class ListInsideScrollView : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(ListInsideScrollView), null, BindingMode.TwoWay, null, OnItemsSourceChanged);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ListInsideScrollView), null, BindingMode.TwoWay);

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }
        /// <summary>
        /// Detaches from the old collection, attaches to the new one, then rebuilds one child per
        /// item; a null or non-enumerable value leaves the stack empty.
        /// </summary>
        private static void OnItemsSourceChanged(BindableObject bindable, object oldVal, object newVal)
        {
            ListInsideScrollView list = (ListInsideScrollView)bindable;

            if (oldVal != null)
            {
                if (oldVal is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)oldVal).CollectionChanged -= list.ItemChangedWithBindableSource;
                }
            }
            if (newVal != null)
            {
                if (newVal is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)newVal).CollectionChanged += list.ItemChangedWithBindableSource;
                }
            }

            var items = newVal as IEnumerable;
            list.Children.Clear();
            {
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        list.Children.Add(list.CreateChildView(item));
                    }
                }
                
            }
        }

        /// <summary>
        /// On Add, the new element's tag is inserted at the element's index. On any other action
        /// (Remove, Reset, Replace, Move), every tag is rebuilt from the list.
        /// </summary>
        private void ItemChangedWithBindableSource(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (sender != null)
                {
                    var items = sender as IList<CartoucheFermable>;
                    if (items.Count > 0)
                    {
                        // NewStartingIndex is used both as the list index and as the child
                        // position, which keeps children aligned one-to-one with items. Only the
                        // item at that index is drawn. Example: adding at index 2 of [a, b, c]
                        // draws c and inserts it as the third child.
                        this.Children.Insert(e.NewStartingIndex, CreateChildView(items[e.NewStartingIndex]));
                    }
                }

            } else
            {
                if (sender != null)
                {
                    // Remove, Reset, Replace and Move all clear every child and redraw from the
                    // sender's current contents.
                    this.Children.Clear();
                    var items = sender as IList<CartoucheFermable>;
                    foreach (var item in items)
                    {
                        this.Children.Add(CreateChildView(item));
                    }

                }

            
            }
              
        }
        public void OnChangedNotStatic(object sender)
        {

        }
        public ListInsideScrollView()
        {
        }
        /// <summary>
        /// Builds one tag: a padded transparent wrapper around a two-column grid, with the item's
        /// text in column 0 and the close button in column 1, on the item's BackColor.
        /// </summary>
        private View CreateChildView(object item)
        {
            
            var vm = item as CartoucheFermable;
            Grid grid = new Grid();
            StackLayout litleFrame = new StackLayout()
            {
                BackgroundColor = Color.Transparent,
                Margin = 0,
                Padding = new Thickness(2.5, 4)
            };

            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.VerticalOptions = LayoutOptions.Center;
            grid.HorizontalOptions = LayoutOptions.Center;
            grid.BackgroundColor = vm.BackColor;
            grid.Padding = new Thickness(5,5,5,5);
            grid.Children.Add(new Label
            {
                FontSize = 15,
                TextColor = Color.Black,
                Text = vm.Text,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1
            });
            grid.Children.Add(
                                            new ImageButton
                                            {
                                                BackgroundColor = Color.Transparent,
                                                Source = "cv_detail_contact_close",

                                                HeightRequest = 13,
                                                WidthRequest = 13,
                                                Command = new Command(()=>{
                                                    // The command captures this tag's item and wrapper,
                                                    // so each close button removes exactly its own entry
                                                    // from ItemsSource and then its own view from the
                                                    // stack.
                                                    ItemsSource.Remove(item);

                                                    this.Children.Remove(litleFrame);
                                                })


                                            }, 1, 0);



            

            litleFrame.Children.Add(grid);
            return litleFrame;
        }
    }
}
