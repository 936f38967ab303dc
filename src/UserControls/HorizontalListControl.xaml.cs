/*
 * Lays out string choices as styled radio buttons in rows of at most maxInRow and reports
 * selections through a MouseDownDelegate. Init makes a CommonViewModel the data context and calls
 * UpdateItems, which rebuilds every button: the first row goes into stkPanelItems, and each later
 * row goes into a new Grid added to gridHzListControl. A checked button or a call to Select leads
 * to SelectEx, which sets the check state and automation status of the buttons in all rows and
 * then calls the delegate. CurrentSelected reads the choice back from the buttons, not from the
 * view model.
 */
using MetroIntelGenericUIFramework.Common.Utils;
using MetroIntelGenericUIFramework.ViewModels;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

namespace MetroIntelGenericUIFramework.UserControls
{
    /// <summary>
    /// Interaction logic for HorizontalListControl.xaml
    /// </summary>
    public partial class HorizontalListControl
    {
        #region Private Members

        /// <summary>
        /// Called by SelectEx with the chosen text after each selection; when null, nothing is
        /// reported.
        /// </summary>
        private MouseDownDelegate selectionChangedDelegate;
        private CommonViewModel commonViewModel;
        /// <summary>
        /// Buttons per row; UpdateItems divides by it, so it must be positive.
        /// </summary>
        private int maxInRow = 2;

        #endregion

        #region Constructor

        public HorizontalListControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Title

        /// <summary>
        /// Uses the view model made by Init, so it works only after Init.
        /// </summary>
        public string Title{
            get { return commonViewModel.IntelLabelHelpViewModel.Label; }
            set { commonViewModel.IntelLabelHelpViewModel.Label = value; }
        }

        #endregion

        #region Public Properties

        public System.Collections.ObjectModel.ObservableCollection<string> Items;

        #endregion

        #region Public Functions
 
        /// <summary>
        /// The view model and delegate must be set before UpdateItems, because checking the
        /// selected button already calls back. A null or empty labelName hides the label. Its row
        /// is sized to fit after UpdateItems, since UpdateItems clears and re-adds every row
        /// definition; the rows keep their indices, so the item rows stay in place.
        /// </summary>
        public void Init(string labelName, System.Collections.ObjectModel.ObservableCollection<string> listItems, int maxItemsInRow, string currentSelected, MouseDownDelegate selectionChanged)
        {
            selectionChangedDelegate = selectionChanged;
            commonViewModel = new CommonViewModel(labelName, listItems, selectionChanged);
            this.DataContext = commonViewModel;
             labelAndHelpControl.DataContext = commonViewModel.IntelLabelHelpViewModel;
            maxInRow = maxItemsInRow;

            UpdateItems(listItems, currentSelected);

            if (labelName == null || labelName.Equals(""))
            {
                gridHzListControl.RowDefinitions[0].Height = GridLength.Auto;
                labelAndHelpControl.Visibility = Visibility.Collapsed;
            }
           
        }

        /// <summary>
        /// Same as the other Init, but the button style is the resource whose key is type.
        /// </summary>
        public void Init(string labelName, System.Collections.ObjectModel.ObservableCollection<string> listItems, int maxItemsInRow, string currentSelected, MouseDownDelegate selectionChanged,string type)
        {
            selectionChangedDelegate = selectionChanged;
            commonViewModel = new CommonViewModel(labelName, listItems, selectionChanged);
            this.DataContext = commonViewModel;
            labelAndHelpControl.DataContext = commonViewModel.IntelLabelHelpViewModel;
            maxInRow = maxItemsInRow;

            UpdateItems(listItems, currentSelected,type);

            if (labelName == null || labelName.Equals(""))
            {
                gridHzListControl.RowDefinitions[0].Height = GridLength.Auto;
                labelAndHelpControl.Visibility = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// The row count comes from integer division: with 5 items and maxInRow 2, rowCount is
        /// (5-1)/2 = 2, so stkPanelItems holds items 0 and 1 and two row grids hold items 2 and 3,
        /// then item 4. An empty list yields no buttons.
        /// </summary>
        public void UpdateItems(System.Collections.ObjectModel.ObservableCollection<string> listItems, string selectedItem)
        {
            Items = listItems;
            // Two fixed rows plus one per extra row grid, so every row 1+i used below exists.
            gridHzListControl.RowDefinitions.Clear();
            gridHzListControl.RowDefinitions.Add(new RowDefinition() );
            gridHzListControl.RowDefinitions.Add(new RowDefinition() );

            stkPanelItems.ColumnDefinitions.Clear();
            stkPanelItems.Children.Clear();

            // The extra-row grids of an earlier call follow stkPanelItems in the children.
            int firstExtraRow = gridHzListControl.Children.IndexOf(stkPanelItems) + 1;
            // Without this, rows from a longer earlier list would stay under the new ones.
            gridHzListControl.Children.RemoveRange(firstExtraRow, gridHzListControl.Children.Count - firstExtraRow);

            int rowCount = ((listItems.Count-1) / maxInRow);
            
            for(int i = 0; i < rowCount; i++)
                gridHzListControl.RowDefinitions.Add(new RowDefinition() );

            int numberOfItems = listItems.Count;
            RadioButton radioButton = null;

            for (int i = 0; i< rowCount+1; i++ )
            {
                Grid rowGrid = null;
                if(0 < i){
                    rowGrid = new Grid();
                }

                // numberOfItems is what remains; full rows take maxInRow and the last row takes
                // the rest, giving 2, 2, 1 for 5 items.
                int maxItems = (numberOfItems > maxInRow) ? maxInRow : numberOfItems;
                numberOfItems -= maxInRow;
                for (int j = 0; j < maxItems; j++)
                {
                    radioButton = new RadioButton();

                    if (i == 0)
                    {
                        stkPanelItems.ColumnDefinitions.Add(new ColumnDefinition());
                        stkPanelItems.Children.Add(radioButton);
                    }
                    else if (null != rowGrid)
                    {
                        rowGrid.ColumnDefinitions.Add(new ColumnDefinition());
                        rowGrid.Children.Add(radioButton);
                    }

                    Grid.SetColumn(radioButton, j);


                    radioButton.Content = listItems[i * maxInRow + j];
                    radioButton.Style = (Style) this.FindResource("RadioButtonCheckMarkStyle");
                    radioButton.Checked += RadioButtonChecked;
                    // Checking the matching button raises Checked, so SelectEx runs and the
                    // delegate fires during the build. A button in a later row is not yet
                    // reachable by SelectEx at that point, since its rowGrid is attached only
                    // after the row is filled.
                    radioButton.IsChecked = (listItems[i * maxInRow + j].Equals(selectedItem));
                    SetAutomationProperties(radioButton, radioButton.IsChecked == true);

                }
                if (null != rowGrid)
                {
                    // Appended after stkPanelItems, where the next call's removal looks; it sits
                    // at grid row 1+i and aligns to the top of that row.
                    gridHzListControl.Children.Add(rowGrid);
                    Grid.SetRow(rowGrid, 1+i);
                    rowGrid.VerticalAlignment = VerticalAlignment.Top;
                }
            }
        }

        /// <summary>
        /// Exposes the selection to UI Automation clients through ItemStatus, as "Selected" or an
        /// empty string.
        /// </summary>
        private void SetAutomationProperties(RadioButton radioButton, bool isSelected)
        {
            AutomationProperties.SetItemStatus(radioButton, isSelected ? "Selected" : string.Empty);
        }

        /// <summary>
        /// Same layout as the other overload, with each button a focusable tab stop styled by the
        /// resource key in type. IsChecked is set before the button joins a panel, so the SelectEx
        /// run it triggers skips this button, and SetAutomationProperties marks it afterwards.
        /// </summary>
        public void UpdateItems(System.Collections.ObjectModel.ObservableCollection<string> listItems, string selectedItem,string type)
        {
                       
            gridHzListControl.RowDefinitions.Clear();
            gridHzListControl.RowDefinitions.Add(new RowDefinition());
            gridHzListControl.RowDefinitions.Add(new RowDefinition());

            stkPanelItems.ColumnDefinitions.Clear();
            stkPanelItems.Children.Clear();

            // The extra-row grids of an earlier call follow stkPanelItems in the children.
            int firstExtraRow = gridHzListControl.Children.IndexOf(stkPanelItems) + 1;
            gridHzListControl.Children.RemoveRange(firstExtraRow, gridHzListControl.Children.Count - firstExtraRow);

            int rowCount = ((listItems.Count - 1) / maxInRow);

            for (int i = 0; i < rowCount; i++)
                gridHzListControl.RowDefinitions.Add(new RowDefinition());

            int numberOfItems = listItems.Count;
            RadioButton radioButton = null;

            for (int i = 0; i < rowCount + 1; i++)
            {
                Grid rowGrid = null;
                if (0 < i)
                {
                    rowGrid = new Grid();
                }

                int maxItems = (numberOfItems > maxInRow) ? maxInRow : numberOfItems;
                numberOfItems -= maxInRow;
                for (int j = 0; j < maxItems; j++)
                {
                    radioButton = new RadioButton {Focusable = true};
                    
                    //Set focus using keyboard
                    radioButton.SetValue(IsTabStopProperty,true);

                    radioButton.Content = listItems[i * maxInRow + j];
                    // FindResource throws when no resource has this key.
                    radioButton.Style = (Style)this.FindResource(type);
                    radioButton.Checked += RadioButtonChecked;
                    radioButton.IsChecked = (listItems[i * maxInRow + j].Equals(selectedItem));
                    SetAutomationProperties(radioButton, radioButton.IsChecked == true);
                    
                    if (i == 0)
                    {
                        stkPanelItems.ColumnDefinitions.Add(new ColumnDefinition());
                        stkPanelItems.Children.Add(radioButton);
                    }
                    else if (null != rowGrid)
                    {
                        rowGrid.ColumnDefinitions.Add(new ColumnDefinition());
                        rowGrid.Children.Add(radioButton);
                    }

                    Grid.SetColumn(radioButton, j);

                   
                }
                if (null != rowGrid)
                {
                    gridHzListControl.Children.Add(rowGrid);
                    Grid.SetRow(rowGrid, 1 + i);
                    rowGrid.VerticalAlignment = VerticalAlignment.Top;
                }
            }
        }

        /// <summary>
        /// True only while SelectEx checks a button itself, so RadioButtonChecked ignores that
        /// Checked event.
        /// </summary>
        private bool internalFlag;

        private void RadioButtonChecked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;

            // Without this guard, Select would run SelectEx again from within itself and call the
            // delegate twice for one choice.
            if (!internalFlag)
            {
                SelectEx(radioButton.Content.ToString(),true);
            }
        }

        /// <summary>
        /// Checks the button whose Content equals item and unchecks the rest, then calls the
        /// delegate with item even if nothing matched; item must not be null while buttons exist.
        /// </summary>
        public void Select(string item)
        {
            SelectEx(item,false);
        }

        /// <summary>
        /// Visits children whose type is exactly Grid and compares item with each button's Content;
        /// every matching button is checked. Buttons in separate row grids have separate parents,
        /// so WPF's default radio grouping cannot uncheck across rows; the else branch does that.
        /// After a click, internalUpdate is true and the button is already checked, so only its
        /// status changes.
        /// </summary>
        private void SelectEx(string item,bool internalUpdate)
        {
            foreach (var child in gridHzListControl.Children)
            {
                if (child.GetType() == typeof(Grid))
                {
                    Grid grid = child as Grid;
                    if (null != grid)
                        foreach (var subChild in grid.Children)
                        {
                            RadioButton radioButton = subChild as RadioButton;
                            if(null != radioButton)
                            {
                                if (item.Equals(radioButton.Content.ToString()))
                                {
                                    if (!internalUpdate)
                                    {
                                        internalFlag = true;
                                        radioButton.IsChecked = true;
                                        internalFlag = false;
                                    }
                                    SetAutomationProperties(radioButton, true);
                                }
                                else
                                {
                                    // Clearing raises Unchecked, not Checked, so this does not
                                    // re-enter RadioButtonChecked.
                                    radioButton.IsChecked = false;
                                    SetAutomationProperties(radioButton, false);
                                }
                            }
                        }
                }
            }

            if (selectionChangedDelegate != null)
            {
                selectionChangedDelegate(item);
            }
        }


        /// <summary>
        /// Scans stkPanelItems and the extra rows. Returns null when no button is checked.
        /// </summary>
        public string CurrentSelected(){
            string result =null;
            // Flattens the children of every Grid child in order, so the first checked button
            // wins: stkPanelItems first, then the earliest row.
            foreach(var child in gridHzListControl.Children.OfType<Grid>().SelectMany(grid => grid.Children.Cast<object>()))
            {
                RadioButton radioButton = child as RadioButton;
                if(null != radioButton)
                    if (radioButton.IsChecked == true)
                    {
                        result =  radioButton.Content.ToString();
                        break;
                    }
            }

            return result;
        }


        public void MakeItSubTabOptions()
        {   
            ResizeToColumnWidth();  
        }

        /// <summary>
        /// Removes gridHzListControl's first child, makes stkPanelItems span rows 0 and 1, and
        /// drops mainGrid's second column. A second call removes one more of each, and RemoveAt
        /// throws once mainGrid has fewer than two columns.
        /// </summary>
        public void ResizeToColumnWidth()
        {
            gridHzListControl.Children.RemoveAt(0);

            Grid.SetRow(stkPanelItems, 0);
            Grid.SetRowSpan(stkPanelItems, 2);

            mainGrid.ColumnDefinitions.RemoveAt(1);
        }
        #endregion
    }
}
