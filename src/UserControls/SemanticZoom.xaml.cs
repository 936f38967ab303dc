/*
 * Builds a fixed navigation view of four main pages, each shown as a vertical WrapPanel with a
 * header tile. Tiles for the four Display sub-pages sit under the Display header, and all panels
 * are added to semanticZoomPanel. The constructor runs initNavigation, so the panels exist once
 * the control is created; MainPages and SubPages only expose the lists, and replacing them
 * afterwards rebuilds nothing.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace MetroIntelGenericUIFramework.UserControls
{
    /// <summary>
    /// Interaction logic for SemanticZoom.xaml
    /// </summary>
    public partial class SemanticZoom : UserControl
    {
        private List<List<string>> subPages;
        private List<string> mainPages;
        /// <summary>
        /// Holds the panels in main-page order, so index i is the panel of mainPages[i].
        /// </summary>
        private List<WrapPanel> optionsPanelList;

        public List<List<string>> SubPages
        {
            get { return subPages; }
            set { subPages = value; }
        }

        public List<string> MainPages
        {
            get { return mainPages; }
            set { mainPages = value; }
        }

        public SemanticZoom()
        {
            InitializeComponent();
            initNavigation();
        }

        /// <summary>
        /// initializes The SemanticZoom with the Navigation categories
        /// </summary>
        public void initNavigation()
        {
            // New lists are made on each call, but semanticZoomPanel is not cleared, so a second
            // call appends another full set of panels.
            optionsPanelList = new List<WrapPanel>();
            mainPages = new List<string>();
            subPages = new List<List<string>>();
            
            // ADD MAIN PAGES
            mainPages.Add("Display");
            mainPages.Add("3D");
            mainPages.Add("Media");
            mainPages.Add("Power");

            // ADD SUBPAGES

            List<string> displaySubPages = new List<string>();
            displaySubPages.Add("Display");
            displaySubPages.Add("Multiple Display");
            displaySubPages.Add("Custom Settings");
            displaySubPages.Add("MCCS");

            subPages.Add(displaySubPages);

            // lets display something 
            for (int i =0; i < mainPages.Count;i++)
            {
                WrapPanel wrap = new WrapPanel();
                wrap.Orientation = Orientation.Vertical;
                wrap.Margin = new Thickness(2);

                SematicZoomTile header = new SematicZoomTile();
                // Header tiles are 100 high and sub-page tiles 80, each with a 5-unit margin.
                header.Height = 100;
                header.Margin = new Thickness(5);
                header.TextOnTile.Text = mainPages[i];

                wrap.Children.Add(header);

                // Main page i gets the tiles of sub-page list i. Only Display has a list, so its
                // panel holds 1 header and 4 tiles, and the other panels hold their header alone.
                for(int j = i; j < subPages.Count && j == i;j++){
                    for(int k = 0; k< subPages[j].Count; k++){
                        SematicZoomTile tile = new SematicZoomTile();
                        tile.Height = 80;
                        tile.Margin = new Thickness(5);
                        tile.TextOnTile.Text = subPages[j][k];

                        wrap.Children.Add(tile);
                    }
                }

                optionsPanelList.Add(wrap);
                semanticZoomPanel.Children.Add(wrap);
            }
        }
    }
}
