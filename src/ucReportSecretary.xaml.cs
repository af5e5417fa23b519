/*
 * Loads every row of the Secretary table into lstSecretary and binds it to lstEditMessage,
 * rebuilding the list on each load. Selecting a row enables deletion, which removes the row from
 * the database and from lstSecretary and then rebinds. Double-clicking opens the selected
 * secretary in a new ucEditSecretary tab of tbcMain, headed by a ucRemoveTabItem that shows the
 * name. The panel bar item passed to the constructor is collapsed while the search tab is selected
 * and shown otherwise; only that constructor sets it, and the tab, focus and double-click handlers
 * need it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data;
using System.Data.OleDb;
using Telerik.Windows.Controls;
using System.IO;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucReportSecretary.xaml
    /// </summary>
    public partial class ucReportSecretary : UserControl
    {
        /// <summary>
        /// One connection is shared by the handlers. The adapter opens and closes it during Fill,
        /// while delete opens and closes it explicitly.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        public ucReportSecretary()
        {
            InitializeComponent();
        }
        RadPanelBarItem radpanelbaritemSecretary;
        public ucReportSecretary(RadPanelBarItem _radpanelbaritemSecretary)
        {
            radpanelbaritemSecretary = _radpanelbaritemSecretary;
            InitializeComponent();
        }

        /// <summary>
        /// Backing list for lstEditMessage; load refills it and delete removes from it, and each
        /// change is followed by a rebind.
        /// </summary>
        public List<Classes.csecretary> lstSecretary = new List<Classes.csecretary>();

        private void lstEditMessage_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  Secretary", con);
                da.Fill(ds, "Secretary");

                // Cleared first so a repeated Loaded event does not append duplicate rows.
                lstSecretary.Clear();

                foreach (var item in ds.Tables["Secretary"].DefaultView)
                {
                    // Columns are read by position: 0 is converted to the int id, 1, 2 and 4
                    // become text, and 3 is converted to a boolean. Reordering the table's columns
                    // changes this mapping, and a null id or flag makes Convert throw, which the
                    // catch shows as error 101002007.
                    lstSecretary.Add(new Classes.csecretary(
                        Convert.ToInt32((item as System.Data.DataRowView).Row.ItemArray[0]),
                        (item as System.Data.DataRowView).Row.ItemArray[1].ToString(),
                        (item as System.Data.DataRowView).Row.ItemArray[2].ToString(),
                        Convert.ToBoolean((item as System.Data.DataRowView).Row.ItemArray[3]),
                        (item as System.Data.DataRowView).Row.ItemArray[4].ToString()));
                }


                // Clearing ItemsSource first forces the list to rebind, because assigning the same
                // list instance again would not re-read its contents.
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = lstSecretary;
            }
            catch (Exception msg)
            {
                MessageBox.Show("خطای شماره 101002007" + msg, "خطا");
            }

        }

        /// <summary>
        /// Mirrors tbcMain_GotFocus_1: the panel bar item is hidden and collapsed only while the
        /// search tab is the selected one.
        /// </summary>
        private void tbiSearch_FocusableChanged_1(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (tbiSearch.IsSelected)
            {
                radpanelbaritemSecretary.Visibility = Visibility.Collapsed;
                radpanelbaritemSecretary.IsExpanded = false;
            }
            else
            {
                radpanelbaritemSecretary.Visibility = Visibility.Visible;
                radpanelbaritemSecretary.IsExpanded = true;
            }
        }

        private void lstEditMessage_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (lstEditMessage.SelectedIndex != -1)
                {
                    btnDelete.IsEnabled = true;
                }
                else
                {
                    btnDelete.IsEnabled = false;
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show("خطای شماره 101002008" + msg, "خطا");
            }

        }

        private void lstEditMessage_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Only runs with a selection, so the SelectedItem casts below have an item to work
                // on.
                if (lstEditMessage.SelectedIndex != -1)
                {
                    ucEditSecretary ucedit = new ucEditSecretary(lstEditMessage.SelectedItem as Classes.csecretary);
                    TabItem tbi = new TabItem();
                    tbi.Content = ucedit;
                    // The new tab is about to become selected instead of the search tab, so the
                    // panel bar item is shown and expanded to match.
                    radpanelbaritemSecretary.Visibility = Visibility.Visible;
                    radpanelbaritemSecretary.IsExpanded = true;
                    // The header control gets the tab control, the new tab and the panel bar item
                    // so it can act on all three; its label shows the secretary's name.
                    ucRemoveTabItem ucremove = new ucRemoveTabItem(tbcMain, tbi,radpanelbaritemSecretary);
                    ucremove.lblName.Text = (lstEditMessage.SelectedItem as Classes.csecretary).name;
                    tbi.VerticalAlignment = VerticalAlignment.Center;
                    tbi.HorizontalAlignment = HorizontalAlignment.Center;
                    tbi.Header = ucremove;
                    // Marked selected before it is added so the new tab becomes the active one as
                    // soon as it joins tbcMain.
                    tbi.IsSelected = true;
                    tbcMain.Items.Add(tbi);
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show("خطای شماره 101002009" + msg, "خطا");
            }
        }

        private void tbcMain_GotFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (tbiSearch.IsSelected)
                {
                    radpanelbaritemSecretary.Visibility = Visibility.Collapsed;
                    radpanelbaritemSecretary.IsExpanded = false;
                }
                else
                {
                    radpanelbaritemSecretary.Visibility = Visibility.Visible;
                    radpanelbaritemSecretary.IsExpanded = true;
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show("خطای شماره 101002010" + msg, "خطا");
            }
        }

        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstEditMessage.SelectedIndex != -1)
                {
                    if (MessageBox.Show("آیا میخواهید منشی مورد نظر را حذف نمایید", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // The row is matched by the id of the selected secretary, inserted into
                        // the command text.
                        OleDbCommand oleDbCommandRemove = new OleDbCommand(string.Format("delete from Secretary where id={0}", (lstEditMessage.SelectedItem as Classes.csecretary).id), con);
                        con.Open();
                        oleDbCommandRemove.ExecuteNonQuery();
                        MessageBox.Show("منشی مورد نظر حذف گردید");
                        con.Close();
                        // The selection still points at the deleted object at this point, so the
                        // same instance is removed from lstSecretary before the rebind.
                        lstSecretary.Remove(lstEditMessage.SelectedItem as Classes.csecretary);
                        lstEditMessage.ItemsSource = null;
                        lstEditMessage.ItemsSource = lstSecretary;
                    }
                }
            }
            catch (Exception msg)
            {
                // Closing here lets the next delete open the connection again after a failure
                // between Open and Close.
                con.Close();
                MessageBox.Show("خطای شماره 101002011" + msg, "خطا");
            }
        }
        private void btnDelete_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgMove.Visibility = Visibility.Visible;
            imgLeave.Visibility = Visibility.Collapsed;
        }

        private void btnDelete_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgMove.Visibility = Visibility.Collapsed;
            imgLeave.Visibility = Visibility.Visible;
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            // The help video is looked for under the Help folder of winLoginUserNamePass.Direct
            // and shown in a modal Help window only if the file exists.
            if (File.Exists(winLoginUserNamePass.Direct + @"\Help\EditSecretary.exe"))
            {
                Help showhelp = new Help("فیلم آموزشی اصلاح منشی هوشمند", "EditSecretary.exe");
                showhelp.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Collapsed;
            imgLargeHelp.Visibility = Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Visible;
            imgLargeHelp.Visibility = Visibility.Collapsed;
        }
    }
}
