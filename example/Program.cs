/*
 * Builds one WPF window that stacks each control of the library and runs it. Each control gets a
 * callback that writes into the shared TextBlock, so a choice made in any control shows up in one
 * place. That TextBlock is added below the tabs, just above the SemanticZoom.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using MetroIntelGenericUIFramework.CustomControls;
using MetroIntelGenericUIFramework.UserControls;
using MetroIntelGenericUIFramework.ViewModels;

namespace MetroIntelGenericUIFramework.Example
{
    /// <summary>
    /// A caller of the library: one window holding each of its controls. Every callback writes
    /// what was chosen into the same TextBlock.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF needs its UI objects created on a single-threaded apartment thread; without this
        /// attribute, constructing the Application fails.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            var application = new Application();
            var chosen = new TextBlock { Margin = new Thickness(5) };
            var content = new StackPanel();

            var header = new Header { IsMenuPresent = true, PageTitle = "Display", Height = 80 };
            // Returning true takes the choice, so the header shows the chosen option's title.
            header.AddMenu(new ObservableCollection<string> { "General", "Color", "Scaling" }, "Display", index =>
            {
                chosen.Text = "Menu option " + index;
                return true;
            });
            content.Children.Add(header);

            var list = new HorizontalListControl();
            list.Init("Refresh rate", new ObservableCollection<string> { "30 Hz", "60 Hz", "120 Hz" }, 2, "60 Hz", item => chosen.Text = "List: " + item);
            content.Children.Add(list);

            var subTabs = new SubTabList();
            subTabs.Init(3, new ObservableCollection<string> { "General", "Color", "Scaling" }, "General", label =>
            {
                // The callback marks the clicked label as selected itself before reporting it.
                subTabs.Select(label);
                chosen.Text = "Sub-tab: " + label;
            });
            content.Children.Add(subTabs);

            var tabs = new StackPanel { Orientation = Orientation.Horizontal };
            foreach (var label in new[] { "Basic", "Advanced" })
            {
                // Qualified because System.Windows.Controls, also imported, declares a TabControl
                // too, so the bare name would be ambiguous.
                tabs.Children.Add(new UserControls.TabControl
                {
                    Margin = new Thickness(5),
                    DataContext = new TabControlVM(label, label == "Basic", tab => chosen.Text = "Tab: " + tab)
                });
            }
            content.Children.Add(tabs);

            content.Children.Add(chosen);
            content.Children.Add(new SemanticZoom { Height = 400 });

            var window = new MetroStyledWindow { HeaderTitle = "Example", Width = 900, Height = 800, Content = content };
            // Run shows the window and blocks in the message loop until it closes.
            application.Run(window);
        }
    }
}
