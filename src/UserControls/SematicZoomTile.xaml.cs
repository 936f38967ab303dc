/*
 * Tile control whose XAML supplies TextOnTile, whose Text SemanticZoom sets to a page name.
 */
using System.Windows;
using System.Windows.Controls;

namespace MetroIntelGenericUIFramework.UserControls
{
    /// <summary>
    /// Sematic Zoom Tile 
    /// </summary>
    public partial class SematicZoomTile : UserControl
    {
        public SematicZoomTile()
        {
            InitializeComponent();
        }
    }
}
