namespace MetroIntelGenericUIFramework.UserControls
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for SubTab.xaml
    /// </summary>
    public partial class SubTab : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubTab"/> class.
        /// </summary>
        public SubTab()
        {
            // Only loads the markup; the label is set through the OptionName text block.
            this.InitializeComponent();
        }
    }
}
