/*
 * Shows a stack of SubTab controls. Each has a SubTabControlVM holding its title, whether it is
 * selected and the click delegate, and Select later moves the selection by title.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using MetroIntelGenericUIFramework.Common.Delegates;
using MetroIntelGenericUIFramework.ViewModels;
using System.Windows.Automation;


namespace MetroIntelGenericUIFramework.UserControls
{
    /// <summary>
    /// Interaction logic for SubTabList.xaml
    /// </summary>
    public partial class SubTabList : UserControl
    {
        SubTab[] subtabItems;
        public SubTabList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// size must not exceed labelNamesList.Count and currentSelected must not be null, or the
        /// loop throws; each call appends to StackSubTabControl without clearing it. A tab starts
        /// selected only when its label equals currentSelected.
        /// </summary>
        public void Init(int size, ObservableCollection<string> labelNamesList, string currentSelected, MouseClickDelegate tabChanged)
        {
            subtabItems = new SubTab[size];

            for (int i = 0; i < size; i++ )
            {
                subtabItems[i] = new SubTab();
                string label = labelNamesList[i];
                subtabItems[i].DataContext = currentSelected.Equals(label) ? new SubTabControlVM(label, true, tabChanged) : new SubTabControlVM(label, false, tabChanged);
                StackSubTabControl.Children.Add(subtabItems[i]);
            }
        }

        public void Select(string selectedItem)
        {

            foreach (var subTabItem in StackSubTabControl.Children)
            {
                SubTab subTab = subTabItem as SubTab;
                if (null != subTab)
                {
                    SubTabControlVM subTabVm = subTab.DataContext as SubTabControlVM;
                    if (null != subTabVm)
                    {
                        // Every tab's flag is rewritten, so a title with no match leaves none
                        // selected.
                        subTabVm.IsSelected = subTabVm.SubTabTitle.Equals(selectedItem);
                    }
                }
            }
        }


    }
}
