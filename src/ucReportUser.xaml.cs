/*
 * Lists the user accounts stored in the Config table and lets the user delete one, edit one in a
 * new tab, or open a help video. Loading copies each Config row into csReportUser objects that
 * back the list box. A deletion removes the user's Config row and their AccessUser rows through
 * one shared connection, and then the same item from the in-memory list. The ribbon passed to the
 * constructor is handed on to the edit control. Mouse enter and leave on the two buttons switch
 * each one between two images.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SendMessageProject.Classes;
using System.Data.OleDb;
using System.Collections.Generic;
using Telerik.Windows.Controls;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucReportUser.xaml
    /// </summary>
    public partial class ucReportUser : UserControl
    {
        /// <summary>
        /// Shared by the load and delete handlers; the adapter manages its own open and close,
        /// while the delete opens and closes it explicitly.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        /// <summary>
        /// In-memory copy of the Config rows, used as the list box's ItemsSource.
        /// </summary>
        List<csReportUser> lstUser = new List<csReportUser>();
        /// <summary>
        /// Handed on to the edit control on double-click; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        RadRibbonView radribbonviewTop;
        public ucReportUser()
        {
            InitializeComponent();
        }
        public ucReportUser(RadRibbonView _radribbonviewTop)
        {
            InitializeComponent();
            radribbonviewTop = _radribbonviewTop;
        }
        /// <summary>
        /// Reads the whole Config table and rebuilds lstUser, clearing it first so that repeated
        /// Loaded events do not duplicate entries.
        /// </summary>
        private void lstEditMessage_Loaded_1(object sender, RoutedEventArgs e)
        {

            try
            {
                DataSet ds = new DataSet();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  Config", con);
                da.Fill(ds, "Config");
                lstUser.Clear();
                foreach (var item in ds.Tables["Config"].DefaultView)
                {
                    // Reads columns by position: 0 as the id and 1 as text, then column 3 before
                    // column 2 in the constructor's argument order.
                    lstUser.Add(new csReportUser(Convert.ToInt32((item as DataRowView).Row.ItemArray[0]),
                        (item as DataRowView).Row.ItemArray[1].ToString(),
                        (item as DataRowView).Row.ItemArray[3].ToString(),
                        (item as DataRowView).Row.ItemArray[2].ToString()
                        ));
                }
                // Clearing and then setting ItemsSource again forces the list box to re-read the
                // non-observable list.
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = lstUser;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Delete stays enabled only while a row is selected.
        /// </summary>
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
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstEditMessage.SelectedIndex != -1)
                {
                    // The row at index 0 is never deleted; a message is shown and the method
                    // returns before any prompt appears.
                    if (lstEditMessage.SelectedIndex == 0)
                    {
                        MessageBox.Show("مدیر سیستم حذف نمی شود");
                        return;
                    }

                    if (MessageBox.Show("کاربر مورد نظر حذف گردد", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // The account's Config row and its AccessUser rows share the same id
                        // value; OleDb matches each ? by position.
                        OleDbCommand com1 = new OleDbCommand("delete from Config where id=?", con);
                        com1.Parameters.AddWithValue("id", (lstEditMessage.SelectedItem as csReportUser).id);
                        OleDbCommand com2 = new OleDbCommand("delete from AccessUser where UserId=?", con);
                        com2.Parameters.AddWithValue("UserId", (lstEditMessage.SelectedItem as csReportUser).id);
                        // Both deletes run on a single open connection, Config first and then
                        // AccessUser.
                        con.Open();
                        com1.ExecuteNonQuery();
                        com2.ExecuteNonQuery();
                        MessageBox.Show("کاربر حذف شد");
                        con.Close();
                        // The local list is updated only after both deletes succeed; on failure it
                        // stays as it was and the catch closes the connection.
                        lstUser.Remove(lstEditMessage.SelectedItem as csReportUser);
                        lstEditMessage.ItemsSource = null;
                        lstEditMessage.ItemsSource = lstUser;
                    }
                }
            }
            catch (Exception ex)
            {
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Opens the selected user in an edit control on a new, selected tab whose header shows the
        /// user name and can close the tab.
        /// </summary>
        private void lstEditMessage_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (lstEditMessage.SelectedIndex != -1)
                {
                    ucAddNewUser ucEditApart = new ucAddNewUser(radribbonviewTop, lstEditMessage.SelectedItem as csReportUser);
                    #region add tabitem
                    TabItem t1 = new TabItem();
                    t1.Content = ucEditApart;
                    ucRemoveTabItem ucTab = new ucRemoveTabItem(tbcMain, t1);
                    ucTab.lblName.Text = (lstEditMessage.SelectedItem as csReportUser).UserName.ToString();
                    t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    t1.Header = ucTab;
                    t1.IsSelected = true;
                    tbcMain.Items.Add(t1);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Swaps the delete button's images while the pointer is over it; MouseLeave swaps them
        /// back.
        /// </summary>
        private void btnDelete_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgMove.Visibility = Visibility.Visible;
            imgLeave.Visibility = Visibility.Hidden;
        }

        private void btnDelete_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgMove.Visibility = Visibility.Hidden;
            imgLeave.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Starts the help executable from the Help folder under winLoginUserNamePass.Direct if it
        /// exists, and shows an error message otherwise.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            if (File.Exists(winLoginUserNamePass.Direct + @"\Help\User.exe"))
            {
                Process.Start(winLoginUserNamePass.Direct + @"\Help\User.exe");
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

        /// <summary>
        /// Shows the large help image while the pointer is over the button and the small one at
        /// other times.
        /// </summary>
        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Hidden;
            imgLargeHelp.Visibility = Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Visible;
            imgLargeHelp.Visibility = Visibility.Hidden;
        }
    }
}
