using MetroIntelGenericUIFramework.Common.Delegates;

namespace MetroIntelGenericUIFramework.ViewModels
{
    /// <summary>
    /// View model for one SubTab: a TabControlVM whose label is the sub-tab's title.
    /// </summary>
    public class SubTabControlVM : TabControlVM
    {
        public SubTabControlVM(string label, bool isSelected, MouseClickDelegate tabChanged)
            : base(label, isSelected, tabChanged)
        {
        }

        public string SubTabTitle
        {
            get { return Label; }
        }

        public bool IsSelected
        {
            get { return IsCurrentlySelected; }
            set { IsCurrentlySelected = value; }
        }
    }
}
