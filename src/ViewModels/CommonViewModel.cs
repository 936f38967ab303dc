/*
 * View model used as HorizontalListControl's data context. It holds the item list, the index of
 * the selected item and the label view model, raising PropertyChanged for each, and passes
 * selections on to a MouseDownDelegate.
 */
using System.Collections.ObjectModel;
using MetroIntelGenericUIFramework.Common;
using MetroIntelGenericUIFramework.Common.Utils;

namespace MetroIntelGenericUIFramework.ViewModels
{
    public class CommonViewModel : BaseViewModel
    {
        #region Private Members

        private ObservableCollection<string> items;
        private int currentSelectedIndex;
        private IntelLabelControlViewModel intelLabelHelpViewModel;
        private readonly MouseDownDelegate selectionChanged;

        public ObservableCollection<bool> InterlacedFlag = new ObservableCollection<bool>(); 
        public ObservableCollection<ushort> RRValue = new ObservableCollection<ushort>();

        #endregion

        #region Constructor

        /// <summary>
        /// Only this constructor sets Items and the delegate; the parameterless one leaves both
        /// null, and Select needs both.
        /// </summary>
        public CommonViewModel(string labelName, ObservableCollection<string> listItems, MouseDownDelegate SelectedItemChanged)
        {
            IntelLabelHelpViewModel = new IntelLabelControlViewModel(labelName);            
            Items = listItems;
            selectionChanged = SelectedItemChanged;            
        }

        public CommonViewModel()
        {
            
        }

        #endregion

        #region Public Properties

        public ObservableCollection<string> Items
        {
            get { return items; }
            set
            {
                items = value;
                NotifyPropertyChanged("Items");
            }
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public int CurrentSelectedIndex
        {
            get { return currentSelectedIndex; }
            set
            {
                currentSelectedIndex = value;
                NotifyPropertyChanged("CurrentSelectedIndex");
            }
        }

        public IntelLabelControlViewModel IntelLabelHelpViewModel
        {
            get { return intelLabelHelpViewModel; }
            set
            {
                intelLabelHelpViewModel = value;
                NotifyPropertyChanged("IntelLabelHelpViewModel"); 
            }
        }

        #endregion

        #region Public Function

        public void SelectionChanged(string selectedItem)
        {
            Select(selectedItem);
        }

        /// <summary>
        /// Scans every item without stopping, so with duplicates CurrentSelectedIndex ends on the
        /// last match, as index 2 for A in [A, B, A]. With no match it keeps its old value, and the
        /// delegate is called either way.
        /// </summary>
        public void Select(string item)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Equals(item))
                {
                    CurrentSelectedIndex = i;
                }
            }
            selectionChanged(item);
        }

        #endregion
    }
}
