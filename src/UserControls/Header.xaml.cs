namespace MetroIntelGenericUIFramework.UserControls
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using MetroIntelGenericUIFramework.Common.Delegates;

    /// <summary>
    /// Interaction logic for Header.xaml
    /// </summary>
    public partial class Header : UserControl
    {
        #region DELEGATE DECLARATIONS

        /// <summary>
        /// Holds the method called when a user menu option is selected.
        /// </summary>
        private MenuItemClickDelegate _menuSelectionchanged;

        #endregion DELEGATE DECLARATIONS

        #region VARIABLE DECLARATIONS

        /// <summary>
        /// Holds the number of times the mouse left button is clicked on the title row.
        /// </summary>
        private int _titleBarClickCount;

        /// <summary>
        /// Holds the time at which the title bar click count is set.
        /// </summary>
        private DateTime _lastTitleBarCountSetTime;

        #endregion VARIABLE DECLARATIONS

        #region PROPERTY DECLARATIONS

        /// <summary>
        /// Gets or sets the number of times the mouse left button is clicked on the title row.
        /// </summary>
        private int TitleBarClickCount
        {
            get
            {
                return this._titleBarClickCount;
            }

            set
            {
                this._titleBarClickCount = value;
                // Every assignment stamps the time, so a second click is measured against the time
                // of the last count change, not the first click.
                this._lastTitleBarCountSetTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Holds the dependency property of the flag that determines if the menu options is hidden.
        /// </summary>
        public static readonly DependencyProperty IsMenuPresentProperty =
            DependencyProperty.Register(
                "IsMenuPresent",
                typeof(bool),
                typeof(Header),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Holds the dependency property of the flag that determines if the header shows a single title row.
        /// </summary>
        public static DependencyProperty IsSingleHeaderProperty =
            DependencyProperty.Register(
                "IsSingleHeader",
                typeof(bool),
                typeof(Header),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Holds the dependency property of the flag that determines if the back arrow is collapsed.
        /// </summary>
        public static DependencyProperty IsBackArrowCollapsedProperty =
            DependencyProperty.Register(
                "IsBackArrowCollapsed",
                typeof(bool),
                typeof(Header),
                new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets or sets a value indicating whether the menu options needs 
        /// to be hidden.
        /// </summary>
        public bool IsMenuPresent
        {
            get
            {
                return (bool)this.GetValue(Header.IsMenuPresentProperty);
            }

            set
            {
                this.SetValue(Header.IsMenuPresentProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the header shows 
        /// a single title row.
        /// </summary>
        public bool IsSingleHeader
        {
            get
            {
                return (bool)this.GetValue(Header.IsSingleHeaderProperty);
            }

            set
            {
                this.SetValue(Header.IsSingleHeaderProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the back arrow needs 
        /// to be collapsed.
        /// </summary>
        public bool IsBackArrowCollapsed
        {
            get
            {
                return (bool)this.GetValue(Header.IsBackArrowCollapsedProperty);
            }

            set
            {
                this.SetValue(Header.IsBackArrowCollapsedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets options in the menu.
        /// </summary>
        public ObservableCollection<MenuItem> MenuOptions
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the dependency property 'SelectedIndex'.
        /// </summary>
        public static DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register(
            "SelectedIndex",
            typeof(int),
            typeof(Header),
            new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets or sets the index of the option selected in the menu.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return (int)GetValue(SelectedIndexProperty);
            }
            set
            {
                SetValue(SelectedIndexProperty, value);
            }
        }

        /// <summary>
        /// Holds the dependency property 'Page Title'.
        /// </summary>
        public static DependencyProperty PageTitleProperty =
            DependencyProperty.Register(
            "PageTitle",
            typeof(string),
            typeof(Header),
            new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets or sets the default page title.
        /// </summary>
        public string PageTitle
        {
            get
            {
                return (string)GetValue(PageTitleProperty);
            }
            set
            {
                SetValue(PageTitleProperty, value);
            }
        }

        #endregion PROPERTY DECLARATIONS

        #region ROUTED EVENT DECLARATIONS

        /// <summary>
        /// Holds the routed event 'MenuSelected'.
        /// </summary>
        public static readonly RoutedEvent MenuSelectedEvent = EventManager.RegisterRoutedEvent(
            "MenuSelectionChanged",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(Header));

        /// <summary>
        /// Holds the event fired when an option in the menu is selected.
        /// </summary>
        public event RoutedEventHandler MenuSelected
        {
            add
            {
                this.AddHandler(Header.MenuSelectedEvent, value);
            }
            remove
            {
                this.RemoveHandler(Header.MenuSelectedEvent, value);
            }
        }

        /// <summary>
        /// Holds the event MainPageClick identifier
        /// </summary>
        public static readonly RoutedEvent MainPageClickEvent = EventManager.RegisterRoutedEvent(
           "MainPageClicked",
           RoutingStrategy.Bubble,
           typeof(RoutedEventHandler),
           typeof(Header));

        /// <summary>
        /// Occures when main page is clicked
        /// </summary>
        public event RoutedEventHandler MainPageClick
        {
            add
            {
                this.AddHandler(Header.MainPageClickEvent, value);
            }
            remove
            {
                this.RemoveHandler(Header.MainPageClickEvent, value);
            }
        }
        #endregion ROUTED EVENT DECLARATIONS

        #region CONSTRUCTOR

        /// <summary>
        /// Initializes a new instance of the <see cref="Header"/> class.
        /// </summary>
        public Header()
        {
            this.InitializeComponent();
            // Created here so callers can always add to it without a null check; the markup menu
            // is filled by AddMenu, not from this collection.
            this.MenuOptions = new ObservableCollection<MenuItem>();
            // Only these two exact culture names switch to right-to-left; other Arabic or Hebrew
            // cultures keep left-to-right.
            if (Thread.CurrentThread.CurrentUICulture.Name == "ar-SA" || Thread.CurrentThread.CurrentUICulture.Name == "he-IL")
            {
                this.FlowDirection = FlowDirection.RightToLeft;
                this.Applicationtitle.FlowDirection = FlowDirection.RightToLeft;
                this.TitleMenu.FlowDirection = FlowDirection.RightToLeft;
                this.itemContainerStyleMenu.FlowDirection = FlowDirection.RightToLeft;
                // Origin at the centre makes the horizontal flip mirror the image in place instead
                // of shifting it off its cell.
                this.Header_Image.RenderTransformOrigin = new Point(0.5, 0.5);
                // One transform instance is shared by both images; changing it later affects both.
                var transformFlip = new ScaleTransform { ScaleX = -1 };
                this.Header_Image.RenderTransform = transformFlip;
                this.imgbackArrow.RenderTransformOrigin = new Point(0.5, 0.5);
                this.imgbackArrow.RenderTransform = transformFlip;
                
             }
            else
            {
                this.FlowDirection = FlowDirection.LeftToRight;
                this.Applicationtitle.FlowDirection = FlowDirection.LeftToRight;
                this.TitleMenu.FlowDirection = FlowDirection.LeftToRight;
                this.itemContainerStyleMenu.FlowDirection = FlowDirection.LeftToRight;
                this.imgbackArrow.FlowDirection = FlowDirection.LeftToRight;
            }
        }
        #endregion CONTRUCTOR

        #region EVENT HANDLERS

        /// <summary>
        /// Gets invoked on loading the control.
        /// </summary>
        /// <param name="sender">
        /// The object that raised the event.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private void HeaderLoaded(object sender, RoutedEventArgs e)
        {
            // Layout is applied once on Loaded, so changing IsSingleHeader, PageTitle or
            // IsBackArrowCollapsed after loading has no visible effect.
            if (this.IsSingleHeader)
            {
                // Single-header mode gives the whole height to the title row (3 to 0 stars) and
                // hides the menu row.
                this.TitleGrid.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Star);
                this.TitleGrid.RowDefinitions[0].Height = new GridLength(3, GridUnitType.Star);
                this.Applicationtitle.FontSize = 30;
                this.Applicationtitle.Text = this.PageTitle;
                this.Back_Arrow.Visibility = System.Windows.Visibility.Collapsed;

                if (Thread.CurrentThread.CurrentUICulture.Name == "ar-SA" || Thread.CurrentThread.CurrentUICulture.Name == "he-IL")
                {
                    this.Applicationtitle.Margin = new Thickness() { Right = 10 };
                }
                // The hidden menu is removed from tab order so keyboard focus cannot land on it.
                this.TitleMenu.SetValue(KeyboardNavigation.IsTabStopProperty, false);
                this.itemContainerStyleMenu.SetValue(KeyboardNavigation.IsTabStopProperty, false);
            }
            else
            {
                // Two-row mode splits the height 1 to 2, so the title gets one third and the menu
                // row two thirds.
                this.TitleGrid.RowDefinitions[1].Height = new GridLength(2, GridUnitType.Star);
                this.TitleGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Star);
                this.Applicationtitle.FontSize = 20;
                this.Applicationtitle.Text = this.PageTitle;
                this.Back_Arrow.Visibility = this.IsBackArrowCollapsed == false ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                if (this.itemContainerStyleMenu.Items.Count > 0)
                {
                    // Restores the first option title when AddMenu ran before Loaded; AddMenu also
                    // sets it, so the result matches.
                    this.TitleBlock.Text = this.itemContainerStyleMenu.Items.OfType<MenuItem>().First().Header.ToString();
                }
            }
        }

        /// <summary>
        /// Adds the menu options to the instance of the <see cref="Header"/> class.
        /// </summary>
        /// <param name="menuOptionTitles">
        /// The titles to be displayed in the <see cref="MenuItem"/> control.
        /// </param>
        /// <param name="pageName">The Current page name displayed in the Header</param>
        /// <param name="menuOptionSelected">
        /// The method to be called when the user selects an option in the menu control.
        /// </param>
        public void AddMenu(
            ObservableCollection<string> menuOptionTitles, 
            string pageName,
            MenuItemClickDelegate menuOptionSelected)
        {
            // A null list leaves the menu and its visibility untouched, unlike an empty list.
            if (menuOptionTitles == null)
            {
                return;
            }
            if (this.IsMenuPresent)
            {
                this.TitleBlock.Visibility = Visibility.Visible;
                this.TitleMenu.Visibility = Visibility.Visible;
                // Existing options are cleared so repeated calls replace the menu rather than
                // append to it.
                this.itemContainerStyleMenu.Items.Clear();
                this.itemContainerStyleMenu.Header = pageName;
                for (int index = 0; index < menuOptionTitles.Count; index++)
                {
                    // Tag holds the zero-based position; MenuItemClick casts it back to int and
                    // passes it to the callback.
                    var menuItem = new MenuItem { Header = menuOptionTitles[index], Tag = index, Foreground = Brushes.White };
                    this.itemContainerStyleMenu.Items.Add(menuItem);
                    // Ids follow list position, for example "MenuItem_0" for the first option.
                    AutomationProperties.SetAutomationId(menuItem, "MenuItem_" + index);
                }

                // With no options the menu remains visible but is taken out of tab order; with
                // options it is put back.
                if (menuOptionTitles.Count == 0)
                {
                    this.TitleMenu.SetValue(KeyboardNavigation.IsTabStopProperty, false);
                    this.itemContainerStyleMenu.SetValue(KeyboardNavigation.IsTabStopProperty, false);
                }
                else
                {
                    this.TitleMenu.ClearValue(KeyboardNavigation.IsTabStopProperty);
                    this.itemContainerStyleMenu.ClearValue(KeyboardNavigation.IsTabStopProperty);
                }
                this.TitleBlock.Text = menuOptionTitles.Count == 0 ? string.Empty : menuOptionTitles[0];
                // The callback is stored only when the menu is present; otherwise a previously
                // stored one is kept.
                this._menuSelectionchanged = menuOptionSelected;
            }
            else
            {
                this.TitleBlock.Visibility = Visibility.Collapsed;
                this.TitleMenu.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets invoked when a user selects an option in the menu.
        /// </summary>
        /// <param name="sender">
        /// The object that raised the event.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private void MenuItemClick(object sender, RoutedEventArgs e)
        {
            var item = sender as MenuItem;

            if (null != item)
            {
                // SelectedIndex updates whether or not the callback accepts the choice.
                this.SelectedIndex = (int)item.Tag;
                if (this._menuSelectionchanged != null)
                {
                    // The callback may veto: the shown title changes only when it returns true.
                    bool success = this._menuSelectionchanged((int)item.Tag);
                    if (success)
                    {
                        this.TitleBlock.Text = item.Header.ToString();
                    }
                }
            }

            // MenuSelected is raised for every click, including when the callback returned false
            // or none is set.
            var evt = new RoutedEventArgs(MenuSelectedEvent) {Source = this};
            this.RaiseEvent(evt);

            // Dropping focus after selection keeps the menu from holding keyboard focus.
            var focusableParent = FocusManager.GetFocusScope(this);
            FocusManager.SetFocusedElement(focusableParent, null);
            e.Handled = true;
        }
 
        /// <summary>
        /// Gets invoked when a user clicks the main page arrow
        /// </summary>
        /// <param name="sender">
        /// The object that raised the event.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private void MainPageClickHandler(object sender, RoutedEventArgs e)
        {
            var evt = new RoutedEventArgs(MainPageClickEvent) { Source = this };
            this.RaiseEvent(evt);
            // Focus goes to the main window so the back button does not remain focused after
            // navigation.
            FocusManager.SetFocusedElement(Application.Current.MainWindow, Application.Current.MainWindow);
            e.Handled = true;
        }
        #endregion EVENT HANDLERS

        #region METHODS

        /// <summary>
        /// Invoked when the title bar is clicked twice.
        /// </summary>
        /// <param name="e">The routed event arguments.</param>
        private void TitleBarMouseDoubleClick(RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (null != window)
            {
                window.WindowState = WindowState.Maximized != window.WindowState
                    ? WindowState.Maximized : WindowState.Normal;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Invoked when a mouse button is pressed on the title row.
        /// </summary>
        /// <param name="sender">Reference to the object which raised the event.</param>
        /// <param name="e">The mouse button event argument.</param>
        private void TitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            var window = Window.GetWindow(this);

            if (e.ClickCount == 1)
            {
                this.TitleBarClickCount = 1;
            }

            if (e.ClickCount == 2 && e.LeftButton == MouseButtonState.Pressed)
            {
                // A second click counts as a double-click only within 500 ms of the last count
                // change; otherwise it is treated as a fresh single click and may start a drag.
                this.TitleBarClickCount = DateTime.Now - this._lastTitleBarCountSetTime <= TimeSpan.FromMilliseconds(500) ? 2 : 1;
            }

            // Double-click toggles maximise and stops here so no drag starts.
            if (TitleBarClickCount > 1)
            {
                this.TitleBarMouseDoubleClick(e);
                return;
            }

            if (this.TitleBarClickCount == 1)
            {
                // A maximised window cannot be dragged directly; restore and drag wait until the
                // mouse actually moves while pressed.
                if (window.WindowState == WindowState.Maximized)
                {
                    this.MouseMove += this.TitleBarMouseMove;
                }
                else
                {
                    if (WindowState.Maximized != window.WindowState &&
                    e.RightButton != MouseButtonState.Pressed &&
                    e.MiddleButton != MouseButtonState.Pressed &&
                    e.LeftButton == MouseButtonState.Pressed)
                    {
                        // DragMove is only valid while the left button is down; it blocks until
                        // the button is released.
                        window.DragMove();
                    }
                }
            }
        }

        /// <summary>
        /// Invoked when the mouse is moved over the title bar.
        /// </summary>
        /// <param name="sender">Reference to the object which raised the event.</param>
        /// <param name="e">The mouse button event argument.</param>
        private void TitleBarMouseMove(object sender, MouseEventArgs e)
        {
            // Unsubscribes first so this one-shot handler runs once per press, even when the
            // button is no longer down.
            this.MouseMove -= this.TitleBarMouseMove;

            var window = Window.GetWindow(this);

            var positionCheck = true;
            // Width must be read before restoring, because ActualWidth may change once the window
            // returns to normal size.
            var previousWidth = this.ActualWidth;
            var mousePosition = e.GetPosition(null);

            if (e.RightButton != MouseButtonState.Pressed &&
                e.MiddleButton != MouseButtonState.Pressed &&
                e.LeftButton == MouseButtonState.Pressed &&
                window.WindowState == WindowState.Maximized)
            {
                window.WindowState = WindowState.Normal;
                var width = this.ActualWidth;
                var left = mousePosition.X;
                // Relative cursor position across the maximised header, for example 300 of 1200
                // gives 0.25.
                var position = left / previousWidth;
                var leftAdjustment = left;
                // Near the right edge the window is aligned so the cursor keeps its distance from
                // the right edge.
                if (position > 0.7)
                {
                    var rightAdjustment = previousWidth - left;
                    leftAdjustment = mousePosition.X - (width - rightAdjustment);
                    positionCheck = leftAdjustment >= mousePosition.X;
                }
                else if (position < 0.3)
                {
                    // Near the left edge the window is pinned to the left of the screen.
                    leftAdjustment = 0;
                    positionCheck = leftAdjustment + width <= mousePosition.X;
                }

                if (positionCheck)
                {
                    // Otherwise the cursor keeps the same relative position: with 0.25 and a
                    // restored width of 800, a cursor at 300 gives left = 300 - 200 = 100.
                    leftAdjustment = mousePosition.X - (position * width);
                }

                window.Left = leftAdjustment;
                // The restored window starts at the top of the screen so the grabbed header stays
                // under the cursor.
                window.Top = 0;
                window.DragMove();
            }
        }

        /// <summary>
        /// Invoked when a key event is triggered in any of the menu items.
        /// </summary>
        /// <param name="sender">Reference to the object which raised the event.</param>
        /// <param name="e">The keyboard event arguments.</param>
        private void MenuItemKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Escape closes the drop-down and returns focus to the main window so the keyboard
                // leaves the menu.
                this.itemContainerStyleMenu.IsSubmenuOpen = false;
                var focusableParent = FocusManager.GetFocusScope(this);
                FocusManager.SetFocusedElement(focusableParent, null);
                FocusManager.SetFocusedElement(Application.Current.MainWindow, Application.Current.MainWindow);
                e.Handled = true;
            }
            else if (e.Key == Key.System) 
            {
                // Alt or F10 keys are handled so the system menu behaviour does not steal focus
                // from an open drop-down.
                if (this.itemContainerStyleMenu.IsSubmenuOpen)
                {
                    this.itemContainerStyleMenu.IsSubmenuOpen = true;
                    e.Handled = true;
                }
                else
                {
                    FocusManager.SetFocusedElement(Application.Current.MainWindow, null);
                    e.Handled = true;
                }
            }
        }

        #endregion METHODS
    }
}
