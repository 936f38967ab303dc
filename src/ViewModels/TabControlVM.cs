/*
 * View model for a tab: holds its label and selection state, and derives from that state the text
 * colour and whether a gray line or an image shows. It calls TabClicked with the label when
 * TabClickCommand runs. IsCurrentlySelected raises the change notices for both derived
 * visibilities, so the view updates them together.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MetroIntelGenericUIFramework.Common;
using MetroIntelGenericUIFramework.Common.Delegates;
using MetroIntelGenericUIFramework.UserControls;

namespace MetroIntelGenericUIFramework.ViewModels
{
    public class TabControlVM : BaseViewModel
    {
        #region Constructor

        /// <summary>
        /// When TabChanged is null, TabSelected, which shows a message box, becomes the handler, so
        /// a click on a tab built this way reaches some delegate.
        /// </summary>
        public TabControlVM(string label, bool isCurrentlySelected, MouseClickDelegate TabChanged)
        {
            Label = label;
            IsCurrentlySelected = isCurrentlySelected;
            TabClicked = TabChanged;
            if (TabClicked == null)
            {
                TabClicked += TabSelected;
            }
        }

        /// <summary>
        /// Always uses TabSelected as the click handler.
        /// </summary>
        public TabControlVM(string label,bool isCurrentlySelected)
        {
            Label = label;
            IsCurrentlySelected = isCurrentlySelected;
            TabClicked += TabSelected;
        }

        /// <summary>
        /// Leaves TabClicked null and TextColor unset, so TabClicked must be assigned before
        /// TabClickCommand is used.
        /// </summary>
        public TabControlVM()
        {
        }

        #endregion

        #region Localization Variables

        private string label;
        private bool isCurrentlySelected;
        public MouseClickDelegate TabClicked;

        #endregion

        #region MetroLocalize properties

        public string Label
        {
            get { return label; }
            set
            {
                label = value;
                NotifyPropertyChanged("Label");
            }
        }

        public Visibility ShowGrayLine
        {
            get { return (IsCurrentlySelected == true) ? Visibility.Collapsed : Visibility.Visible; }
        }

        public Visibility ShowImage
        {
            get { return (IsCurrentlySelected == true) ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool IsCurrentlySelected
        {
            get { return isCurrentlySelected; }
            set
            {
                isCurrentlySelected = value;
                // Selected tabs use black text and others blue. TextColor raises its own notice,
                // while the getters of ShowGrayLine and ShowImage are re-read only because of the
                // two notices below.
                TextColor = isCurrentlySelected == true ? Brushes.Black : Brushes.Blue;
                NotifyPropertyChanged("ShowGrayLine");
                NotifyPropertyChanged("ShowImage");
            }
        }

        #endregion

        #region Routed Events
        public static readonly RoutedEvent TabClickEvent = EventManager.RegisterRoutedEvent("TabSelected", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UserControls.TabControl));
        #endregion

        #region Commands

        private RelayCommand tabClickCommand;
        public ICommand TabClickCommand
        {
            get
            {
                // A new RelayCommand is made on each get; its action ignores the parameter and
                // passes the label to TabClicked.
                return new RelayCommand( parameters => TabMouseDown(),null);
            }
        }

        private void TabMouseDown()
        {
            TabClicked(label);
        }
        #endregion

        #region Properties
        private SolidColorBrush textColor;
        public SolidColorBrush TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                NotifyPropertyChanged("TextColor");
            }
        }

        #endregion

        #region Public Methods

        public void TabSelected(string Selected)
        {
            MessageBox.Show("There has been an event" + Selected);
        }
        #endregion
    }
}
