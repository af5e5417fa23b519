/*
 * Lists the rows of the SecretaryAdmin table and lets the user delete one or open one for editing.
 * The list's Loaded handler fills lstSecretaryAdmin through con and binds it. Double-clicking a
 * row opens a ucSecretaryAdmin for that item in a new tab of tbcMain, with a ucRemoveTabItem as
 * the tab header. The delete button is enabled only while a row is selected, and it deletes that
 * row by id from both the table and the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Data.OleDb;
using System.Data;
using Telerik.Windows;
using System.Windows.Resources;
using SendMessageProject.Classes;
using ClosedXML.Excel;

namespace SendMessageProject
{
    public partial class ucReportAdminSecretary : UserControl
    {
        /// <summary>
        /// Opened explicitly only around the delete command; Fill opens and closes it itself.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        List<csSecretaryAdmin> lstSecretaryAdmin = new List<csSecretaryAdmin>();
        public ucReportAdminSecretary()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The constructor receives columns 0, 1, 2, 4, 6, 5, 3 in that order, and column 2 is
        /// converted to a boolean. Any change to the table layout or to the constructor's
        /// parameters must keep this mapping in step.
        /// </summary>
        private void lstEditMessage_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  SecretaryAdmin", con);
                da.Fill(ds, "SecretaryAdmin");
                lstSecretaryAdmin.Clear();
                foreach (var item in ds.Tables["SecretaryAdmin"].DefaultView)
                {
                    lstSecretaryAdmin.Add(new csSecretaryAdmin(Convert.ToInt32((item as DataRowView).Row.ItemArray[0]), (item as DataRowView).Row.ItemArray[1].ToString(), Convert.ToBoolean((item as DataRowView).Row.ItemArray[2]), (item as DataRowView).Row.ItemArray[4].ToString(), (item as DataRowView).Row.ItemArray[6].ToString(), (item as DataRowView).Row.ItemArray[5].ToString(), (item as DataRowView).Row.ItemArray[3].ToString()));
                }
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = lstSecretaryAdmin;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Keeps delete enabled only while a row is selected. This also disables it after a rebind
        /// clears the selection.
        /// </summary>
        private void lstEditMessage_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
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

        /// <summary>
        /// Each double-click adds a new tab, even for a row that is already open. The tab is marked
        /// selected before it is added so that it becomes the current tab, and its header shows the
        /// SecretaryName.
        /// </summary>
        private void lstEditMessage_MouseDoubleClick_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (lstEditMessage.SelectedIndex != -1)
                {
                    ucSecretaryAdmin uc = new ucSecretaryAdmin(lstEditMessage.SelectedItem as csSecretaryAdmin);
                    TabItem tabnew = new TabItem();
                    tabnew.Content = uc;
                    ucRemoveTabItem rem = new ucRemoveTabItem(tbcMain, tabnew);
                    rem.lblName.Text = (lstEditMessage.SelectedItem as csSecretaryAdmin).SecretaryName;
                    tabnew.VerticalAlignment = VerticalAlignment.Center;
                    tabnew.HorizontalAlignment = HorizontalAlignment.Center;
                    tabnew.Header = rem;
                    tabnew.IsSelected = true;
                    tbcMain.Items.Add(tabnew);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// After the row is deleted by id, the same object is removed from lstSecretaryAdmin and
        /// the list is rebound. The catch closes the connection in case the command failed while it
        /// was open.
        /// </summary>
        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstEditMessage.SelectedIndex != -1)
                {
                    MessageBoxResult result = MessageBox.Show("آیا میخواهید منشی مورد نظر را حذف نمایید", "", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        OleDbCommand cmd = new OleDbCommand(String.Format("delete from SecretaryAdmin where id={0}", (lstEditMessage.SelectedItem as csSecretaryAdmin).id), con);
                        con.Open();
                        cmd.ExecuteNonQuery();
                        MessageBox.Show("منشی مورد نظر حذف گردید");
                        con.Close();
                        lstSecretaryAdmin.Remove(lstEditMessage.SelectedItem as csSecretaryAdmin);
                        lstEditMessage.ItemsSource = null;
                        lstEditMessage.ItemsSource = lstSecretaryAdmin;
                    }
                }
            }
            catch (Exception ex)
            {
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnDelete_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgLeave.Visibility = Visibility.Collapsed;
            imgMove.Visibility = Visibility.Visible;
        }

        private void btnDelete_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgLeave.Visibility = Visibility.Visible;
            imgMove.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the help player as a modal dialog with a title and the file name, but only once
        /// the file has been found under the Help folder.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            if (File.Exists(winLoginUserNamePass.Direct + "\\Help\\EditAdminSecretary.exe"))
            {
                Help help = new Help("فیلم آموزشی ویرایش منشی هوشمند مدیر", "EditAdminSecretary.exe");
                help.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

        private void btnHelp_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Collapsed;
            imgLargeHelp.Visibility = Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Visible;
            imgLargeHelp.Visibility = Visibility.Collapsed;
        }
    }
}
