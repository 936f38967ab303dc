namespace MetroIntelGenericUIFramework.UserControls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for UC_MinMaxClose.xaml
    /// </summary>
    public partial class UC_MinMaxClose
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UC_MinMaxClose"/> class.
        /// </summary>
        public UC_MinMaxClose()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Invoked when the button minimise is clicked.
        /// </summary>
        /// <param name="sender">
        /// The object where the event handler is attached.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private void BtnMinimiseClick(object sender, RoutedEventArgs e)
        {
            // Window.GetWindow returns null when the control is not hosted in a window, so the
            // state change and the focus move are guarded.
            var window = Window.GetWindow(this);
            if (null != window)
            {
                window.WindowState = WindowState.Minimized;

                // Focus is moved to the window itself so the minimise button does not keep
                // keyboard focus.
                FocusManager.SetFocusedElement(window, window);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Invoked when the button maximise is clicked.
        /// </summary>
        /// <param name="sender">
        /// The object where the event handler is attached.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private void BtnMaximiseClick(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (null != window)
            {
                // Toggles between Maximized and Normal; a Minimized window also goes to Maximized.
                window.WindowState = WindowState.Maximized != window.WindowState ?
                    WindowState.Maximized : WindowState.Normal;
            }

            // Marlett glyph codes: 2 is shown while maximised (restore), 1 otherwise (maximise),
            // matching the initial "1" in the markup.
            this.btn_Maximise.Content = null != window && WindowState.Maximized == window.WindowState ? 2 : 1;

            // Clearing focus in the enclosing focus scope stops the maximise button keeping
            // keyboard focus after the click.
            var focusableParent = FocusManager.GetFocusScope(this);
            FocusManager.SetFocusedElement(focusableParent, null);
            e.Handled = true;
        }

        /// <summary>
        /// Invoked when the button close is clicked.
        /// </summary>
        /// <param name="sender">
        /// The object where the event handler is attached.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private void BtnCloseClick(object sender, RoutedEventArgs e)
        {
            this.Close();
            e.Handled = true;
        }

        /// <summary>
        /// Invoked to close the applicaiton.
        /// </summary>
        private void Close()
        {
            // Closes the application main window, not necessarily the window hosting this control.
            Application.Current.MainWindow.Close();
        }

        /// <summary>
        /// Invoked when the size of the <see cref="Window"/> gets changed.
        /// </summary>
        /// <param name="sender">
        /// The object where the event handler is attached.
        /// </param>
        /// <param name="e">
        /// The event data.
        /// </param>
        private void WindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            var window = Window.GetWindow(this);
            // SizeChanged can fire before the named button is set and while the control is not yet
            // in a window, so both are checked.
            if (null != window && null != this.btn_Maximise)
            {
                // Keeps the glyph in step when the state changes by other means, such as a
                // title-bar double-click or a drag out of maximised.
                this.btn_Maximise.Content = WindowState.Maximized == window.WindowState ? 2 : 1;
            }
        }
    }
}
