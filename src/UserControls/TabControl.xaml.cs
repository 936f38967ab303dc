using System.Windows.Controls;

namespace MetroIntelGenericUIFramework.UserControls
{
    /// <summary>
    /// View of a TabControlVM: its label, a mark when selected, a gray line when not, and a left
    /// click that runs TabClickCommand.
    /// </summary>
    public partial class TabControl : UserControl
    {
        public TabControl()
        {
            InitializeComponent();
        }
    }
}
