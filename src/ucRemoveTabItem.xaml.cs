/*
 * A close button for a tab header that removes its TabItem from the owning TabControl. When the
 * control is built with a panel bar item and one tab is left after the removal, it also collapses
 * and folds that item. The constructor used sets the flag that decides this. With the
 * parameterless constructor, the button acts on an empty TabControl of its own.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SendMessageProject
{
	/// <summary>
	/// Interaction logic for ucRemoveTabItem.xaml
	/// </summary>
	public partial class ucRemoveTabItem : UserControl
	{
        /// <summary>
        /// Only the three-argument constructor sets this, and flag keeps the other constructors
        /// from touching it while it is null.
        /// </summary>
        RadPanelBarItem radpanelbaritem;
        TabControl tbc = new TabControl();
        TabItem tbcItem = new TabItem();
        bool flag = false;
        public ucRemoveTabItem()
		{
			this.InitializeComponent();
		}
        public ucRemoveTabItem(TabControl _tbc, TabItem _tbcItem, RadPanelBarItem _radpanelbaritemDate)
        {
            InitializeComponent();
            tbc = _tbc;
            tbcItem = _tbcItem;
            radpanelbaritem = _radpanelbaritemDate;
            flag = true;
        }
        public ucRemoveTabItem(TabControl _tbc, TabItem _tbcItem)
        {
            tbc = _tbc;
            tbcItem = _tbcItem;
            InitializeComponent();
            flag = false;
        }
        private void btnClose_Click_1(object sender, RoutedEventArgs e)
        {
            tbc.Items.Remove(tbcItem);
            // With three tabs, closing one leaves two and nothing else happens, while closing a
            // second leaves one and hides the panel item.
            if (tbc.Items.Count == 1)
            {
                if (flag)
                {
                    radpanelbaritem.Visibility = System.Windows.Visibility.Collapsed;
                    radpanelbaritem.IsExpanded = false;
                }
            }
        }
	}
}
