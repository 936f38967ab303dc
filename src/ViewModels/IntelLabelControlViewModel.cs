/*
 * Holds the text an IntelLabelControl shows and raises a change notification each time it is set,
 * so bound views refresh.
 */
using MetroIntelGenericUIFramework.Common;

namespace MetroIntelGenericUIFramework.ViewModels
{
    /// <summary>
    /// Backing model for IntelLabelControl: the label it shows.
    /// </summary>
    public class IntelLabelControlViewModel : BaseViewModel
    {
        private string label;

        public IntelLabelControlViewModel(string labelName)
        {
            Label = labelName;
        }

        public string Label
        {
            get { return label; }
            set
            {
                label = value;
                // This notifies on every set, even an unchanged value.
                NotifyPropertyChanged("Label");
            }
        }
    }
}
