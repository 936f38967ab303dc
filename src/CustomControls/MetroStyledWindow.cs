/*
 * A Window subclass that takes its look from a theme style keyed by its own type and carries a
 * string HeaderTitle that nested elements inherit. Once its template is applied, it also handles
 * keyboard and mouse input: Escape or Alt+F4 closes it, other Alt keys are swallowed, and a mouse
 * press hands focus to the application's main window.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace MetroIntelGenericUIFramework.CustomControls
{
    [TemplatePart(Name=TitleBar,Type=typeof(System.Windows.UIElement))]   
    public class MetroStyledWindow:System.Windows.Window
    {
        private const string TitleBar = "ITitleBar"; 

        public static readonly DependencyProperty HeaderTitleProperty;
        static MetroStyledWindow()
        {
            // Registered as an attached, inheriting property with an empty default, so any element
            // inside the window can read the window's title through GetHeaderTitle without setting
            // it.
            HeaderTitleProperty = DependencyProperty.RegisterAttached("HeaderTitle", typeof(string), typeof(MetroStyledWindow), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.Inherits));
            // Points the default style lookup at this type, so the theme style for
            // MetroStyledWindow applies instead of the plain Window style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MetroStyledWindow), new FrameworkPropertyMetadata(typeof(MetroStyledWindow)));
        }

        public string HeaderTitle
        {
            get { return GetHeaderTitle(this); }
            set { SetHeaderTitle(this, value); }
        }

        public static string GetHeaderTitle(DependencyObject obj)
        {
            return (string)obj.GetValue(HeaderTitleProperty);
        }

        public static void SetHeaderTitle(DependencyObject obj, string value)
        {
            obj.SetValue(HeaderTitleProperty, value);
        }

        public override void OnApplyTemplate()
        {   
            KeyDown += WindowKeyDown;
            MouseDown += OnMouseDown;
            base.OnApplyTemplate();
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Set the keyboard focus to main window when you click somewhere in the window
            FocusManager.SetFocusedElement(Application.Current.MainWindow, Application.Current.MainWindow);            
        }

        /// <summary>
        /// Hooked to KeyDown. Escape closes the window, and so does Alt+F4. With
        /// Alt held, F4 arrives as Key.System and the real key is in SystemKey.
        /// </summary>
        private void WindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape || (e.Key == Key.System && e.SystemKey == Key.F4))
            {
                this.Close();

                return;
            }

            // Any other Alt combination clears the focused element in the main window's focus
            // scope and is marked handled, so later handlers do not act on it.
            if (e.Key == Key.System)
            {
                FocusManager.SetFocusedElement(Application.Current.MainWindow, null);
                e.Handled = true;
            }
        }
    }
}
