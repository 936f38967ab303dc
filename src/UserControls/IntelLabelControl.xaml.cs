using System.Windows.Controls;

namespace MetroIntelGenericUIFramework.UserControls
{
    /// <summary>
    /// Shows the Label of its IntelLabelControlViewModel.
    /// </summary>
    public partial class IntelLabelControl : UserControl
    {
        public IntelLabelControl()
        {
            InitializeComponent();
        }
    }
}
