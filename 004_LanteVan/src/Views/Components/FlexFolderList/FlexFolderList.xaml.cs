/*
 * Renders a bound list of ElementRecrutement items as a wrapping row of folder tags, in one of two
 * modes chosen by CanAddOrDeleteFolders. When ItemsSource is replaced, or a bound observable
 * collection raises CollectionChanged, every child view is discarded and rebuilt. A rebuild adds a
 * leading tag icon in read-only mode, then one tag per item, then a trailing "Classer" add box in
 * edit mode. Edit mode draws larger dark-blue tags, each with a cross that runs
 * CommandRemoveFolder for its own item, and the add box runs CommandAddFolder.
 * CanAddOrDeleteFolders is only read during a rebuild, so changing it alone does not redraw the
 * tags.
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
using System;

namespace LanteVan.Views.Components.FlexFolderList
{
    /// <summary>
    /// A FlexLayout set to wrap, so tags flow onto new lines when a row is full; its children
    /// belong to the rebuild methods below and are replaced as a whole on each change.
    /// </summary>
    public class FlexFolderContainer : FlexLayout, IDisposable
    {
        /// <summary>
        /// Changes route to OnItemsSourceChanged, which moves the CollectionChanged subscription to
        /// the new list and rebuilds the children.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(FlexFolderContainer), null, BindingMode.TwoWay, null, OnItemsSourceChanged);
        /// <summary>
        /// Mode flag read by every view builder: true gives dark-blue tags with remove crosses plus
        /// the add box, false gives smaller yellow tags after a leading icon.
        /// </summary>
        public static readonly BindableProperty CanAddOrDeleteFoldersSourceProperty = BindableProperty.Create(nameof(CanAddOrDeleteFolders), typeof(bool), typeof(FlexFolderContainer), null, BindingMode.TwoWay);
        /// <summary>
        /// Run with the tapped ElementRecrutement as parameter when a tag's cross is clicked.
        /// </summary>
        public static readonly BindableProperty CommandRemoveFolderProperty = BindableProperty.Create(nameof(CommandRemoveFolder), typeof(Command), typeof(FlexFolderContainer), null, BindingMode.TwoWay);
        /// <summary>
        /// Run with a null parameter when the "Classer" box is tapped.
        /// </summary>
        public static readonly BindableProperty CommandAddFolderProperty = BindableProperty.Create(nameof(CommandAddFolder), typeof(Command), typeof(FlexFolderContainer), null, BindingMode.TwoWay);

        public IList ItemsSource
        {
            get { return (IList)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
        public bool CanAddOrDeleteFolders
        {
            get { return (bool)GetValue(CanAddOrDeleteFoldersSourceProperty); }
            set { SetValue(CanAddOrDeleteFoldersSourceProperty, value); }
        }
        
        public Command CommandRemoveFolder
        {
            get { return (Command)GetValue(CommandRemoveFolderProperty); }
            set { SetValue(CommandRemoveFolderProperty, value); }
        }

        public Command CommandAddFolder
        {
            get { return (Command)GetValue(CommandAddFolderProperty); }
            set { SetValue(CommandAddFolderProperty, value); }
        }
        /// <summary>
        /// Runs the command only if CanExecute returns true for the same element, so the bound
        /// command can refuse a removal; a null command is ignored.
        /// </summary>
        public static void Execute(Command command, ElementRecrutement elementRecrutement)
        {
            if (command == null)
                return;
            if (command.CanExecute(elementRecrutement))
            {
                //invoke
                command.Execute(elementRecrutement);
            }

        }
        /// <summary>
        /// Used by the add box; unlike the overload above it skips CanExecute and calls
        /// Execute(null) directly.
        /// </summary>
        public static void Execute(Command command)
        {
            if (command == null)
                return;
            command.Execute(null);

        }

        /// <summary>
        /// Static callback for ItemsSource; it casts the bindable back to the container so the
        /// instance handler and builders can be used.
        /// </summary>
        private static void OnItemsSourceChanged(BindableObject bindable, object oldVal, object newVal)
        {
            FlexFolderContainer flexFolderContainer = (FlexFolderContainer)bindable;

            // Unsubscribing from the previous collection first stops an old list from triggering
            // rebuilds of this container after it has been replaced.
            if (oldVal != null)
            {
                if (oldVal is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)oldVal).CollectionChanged -= flexFolderContainer.ItemChangedWithBindableSource;
                }
            }
            if (newVal != null)
            {
                if (newVal is INotifyCollectionChanged)
                {
                    ((INotifyCollectionChanged)newVal).CollectionChanged += flexFolderContainer.ItemChangedWithBindableSource;
                }
            }

            // A null or non-enumerable new value leaves the container empty: children are cleared
            // and nothing is added, not even the add box.
            var items = newVal as IEnumerable;
            flexFolderContainer.Children.Clear();
            if (items != null)
            {
                
                // Order of children, for example with two items: read-only gives [icon, tag1,
                // tag2], edit mode gives [tag1, tag2, Classer box].
                if(!(flexFolderContainer.CanAddOrDeleteFolders))
                    flexFolderContainer.Children.Add(flexFolderContainer.AddFirstImage());
                foreach (var item in items)
                {
                        
                                
                    flexFolderContainer.Children.Add(flexFolderContainer.CreateChildView(item));
                }
                if (flexFolderContainer.CanAddOrDeleteFolders)
                    flexFolderContainer.Children.Add(flexFolderContainer.AddFolderBox());
                
            }
        }

        /// <summary>
        /// Treats every kind of collection change the same way and ignores e, rebuilding from
        /// scratch. If the sender is not an IList&lt;ElementRecrutement&gt;, or it is empty, no
        /// icon or tags are drawn, but edit mode still appends the add box, so an emptied list
        /// still offers "Classer".
        /// </summary>
        private void ItemChangedWithBindableSource(object sender, NotifyCollectionChangedEventArgs e)
        {
            var items = sender as IList<ElementRecrutement>;
            this.Children.Clear();
            if (items != null && items.Count > 0)
            {
                if (!(this.CanAddOrDeleteFolders))
                    this.Children.Add(AddFirstImage());
                foreach (var item in items)
                {
                    this.Children.Add(CreateChildView(item));
                }
            }
            if (this.CanAddOrDeleteFolders)
                this.Children.Add(AddFolderBox());
            

        }
        public FlexFolderContainer()
        {
            Wrap = FlexWrap.Wrap;
        }
        /// <summary>
        /// Builds one tag: a transparent padded StackLayout around a square-cornered Frame, which
        /// holds a one-row grid with the folder name and, in edit mode, the remove cross.
        /// </summary>
        private View CreateChildView(object item)
        {
            
            var element = item as ElementRecrutement;
            Grid grid = new Grid();
            StackLayout litleFrame = new StackLayout()
            {
                BackgroundColor = Color.Transparent,
                Margin = 0,
                Padding = this.CanAddOrDeleteFolders?new Thickness(2.5, 4):new Thickness(2.5, 1)
            };
            Frame frame = new Frame()
            {
                BackgroundColor = Color.White,
                Margin = 0,
                Padding = new Thickness(2, 1),
                BorderColor = CanAddOrDeleteFolders?UIConstants.DARKER_BLUE:UIConstants.YELLOW,
                HasShadow = false,
                CornerRadius = 0
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            // The second star column exists only in edit mode, to hold the cross at column 1
            // beside the name in column 0.
            if(CanAddOrDeleteFolders)
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.VerticalOptions = LayoutOptions.Center;
            grid.HorizontalOptions = LayoutOptions.Center;
            grid.BackgroundColor = Color.White;
            grid.Padding = new Thickness(5,2);
            // Shows the name of the folder in element.listeDossierContenantLeProfil whose
            // idDossier equals element.idDossier; if none matches, the ?. gives null and the label
            // is blank. One line with tail truncation keeps long names from widening the tag.
            grid.Children.Add(new Label
            {
                FontSize = this.CanAddOrDeleteFolders?14:12,
                TextColor = CanAddOrDeleteFolders ? UIConstants.DARKER_BLUE : UIConstants.YELLOW,
                FontAttributes = FontAttributes.Bold,
                Text = element.listeDossierContenantLeProfil.FirstOrDefault(x => x.idDossier == element.idDossier)?.nomDossier,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines=1
            });
            ;
            if (CanAddOrDeleteFolders)
            {
                var removeFolder = new ImageButton
                {
                    BackgroundColor =   Color.White,
                    Source = "crossblue",

                    HeightRequest = 13,
                    WidthRequest = 13,
                    Aspect = Aspect.AspectFit


                };
                // element is captured once per label, so each cross removes its own folder.
                removeFolder.Clicked += ((object sender, EventArgs e) =>
                {
                    // Going through Execute lets the command's CanExecute for this element decide
                    // whether the removal happens.
                    Execute(CommandRemoveFolder,element);

                });
                grid.Children.Add(
                    removeFolder
            , 1, 0);
                
            }
                        

           
            frame.Content = grid;

            litleFrame.Children.Add(frame);
            return litleFrame;
        }

        /// <summary>
        /// The trailing add box reuses the tag's look, with a fixed dark-blue "Classer" label.
        /// Inside this class it is only built in edit mode, so the second column for the plus image
        /// is present there.
        /// </summary>
        public View AddFolderBox()
        {
            Grid grid = new Grid();
            StackLayout litleFrame = new StackLayout()
            {
                BackgroundColor = Color.Transparent,
                Margin = 0,
                Padding = new Thickness(2.5, 4)
            };
            Frame frame = new Frame()
            {
                BackgroundColor = Color.White,
                Margin = 0,
                Padding = new Thickness(2, 1),
                BorderColor = CanAddOrDeleteFolders ? UIConstants.DARKER_BLUE : UIConstants.YELLOW,
                HasShadow = false,
                CornerRadius = 0
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            if (CanAddOrDeleteFolders)
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.VerticalOptions = LayoutOptions.Center;
            grid.HorizontalOptions = LayoutOptions.Center;
            grid.BackgroundColor = Color.White;
            grid.Padding = new Thickness(5, 2);
            grid.Children.Add(new Label
            {
                FontSize = this.CanAddOrDeleteFolders ? 14 : 12,
                TextColor = UIConstants.DARKER_BLUE ,
                FontAttributes = FontAttributes.Bold,
                Text = "Classer",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1
            });
            ;
            
                var addFolder = new Image
                {
                    BackgroundColor = Color.White,
                    Source = "addblue",

                    HeightRequest = 14,
                    WidthRequest = 14,
                    Aspect = Aspect.AspectFit


                };
            
            grid.Children.Add(
                addFolder
        , 1, 0);

            // The tap gesture is on the whole grid, not only the plus image, so tapping the label
            // also triggers CommandAddFolder.
            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += (object sender, EventArgs e) => {
                Execute(CommandAddFolder);

            };
            grid.GestureRecognizers.Add(tapGesture);


            frame.Content = grid;

            litleFrame.Children.Add(frame);
            return litleFrame;
        }

        /// <summary>
        /// Leading marker for read-only mode: a 12-high tag icon in the same padded wrapper as the
        /// tags, with no gesture attached.
        /// </summary>
        public View AddFirstImage()
        {
            StackLayout litleFrame = new StackLayout()
            {
                BackgroundColor = Color.Transparent,
                Margin = 0,
                Padding = new Thickness(2.5, 4)
            };

            Image image = new Image()
            {
                BackgroundColor = Color.White,
                Source = "cv_list_directory_tag",

                HeightRequest = 12,

                Aspect = Aspect.AspectFit
            };

            litleFrame.Children.Add(image);
            return litleFrame;
        }

        public void Dispose()
        {
            
        }
    }
}
