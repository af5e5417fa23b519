/*
 * Shows the rows of the SecretarySendMessage table, highest id first, as csSendSecretaryMessage
 * items in lstEditMessage, and lets the user filter, check and delete them. SendList is the master
 * list: load fills it, and delete removes from it and rebinds it. The search box binds a filtered
 * copy that holds the same item objects. The check-all box sets each item's Active flag, and
 * delete acts on the Active items of SendList, not on the list selection. A winLoad window stays
 * up during load and delete, and the thread culture is switched around the date parsing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Data.OleDb;
using System.IO;
namespace SendMessageProject
{
    /// <summary>
    ///  Interaction logic for ucSecretarySendMessage.xaml
    /// </summary>
    public partial class ucSecretarySendMessage : UserControl
    {
        /// <summary>
        /// Uses the separate connection string for sent and received messages; Fill opens it by
        /// itself, delete opens it explicitly.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);
        /// <summary>
        /// Master list of loaded messages. Each item's Active flag marks it for deletion, and
        /// filtered views reference these same objects.
        /// </summary>
        List<Classes.csSendSecretaryMessage> SendList = new List<Classes.csSendSecretaryMessage>();
        List<Classes.csSendSecretaryMessage> ReportList = new List<Classes.csSendSecretaryMessage>();

        bool flag = true;
        public ucSecretarySendMessage()
        {

            InitializeComponent();

        }

        private void lstEditMessage_Loaded_1(object sender, RoutedEventArgs e)
        {

            winLoad loading = new winLoad();

            try
            {
                loading.Loaded += (a, n) => { loading.Show(); };
                loading.Show();
                // The culture is en-US while the date column is parsed with Convert.ToDateTime. It
                // is switched back to PersianCulture in finally.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                DataSet ds = new DataSet();
                // Sorted by id descending, so the highest id is listed first until a search
                // re-sorts by DateSend.
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  SecretarySendMessage order by id desc", con);
                da.Fill(ds, "SecretarySendMessage");

                // Cleared so a repeated Loaded event does not duplicate rows.
                SendList.Clear();

                foreach (var item in ds.Tables["SecretarySendMessage"].DefaultView)
                {
                    // Constructor arguments are not in column order. A row with columns c0 to c7
                    // becomes (false, c0, c2, c7 as a date, c6, c5, c4, c3, c1). Active starts
                    // false, and c0 and c1 are cast directly, so they must already be int and
                    // bool. The date text is parsed under the en-US culture set above.
                    SendList.Add(new Classes.csSendSecretaryMessage(
                        false,
                        (int)(item as System.Data.DataRowView).Row.ItemArray[0],
                        (item as System.Data.DataRowView).Row.ItemArray[2].ToString(),
                        Convert.ToDateTime((item as System.Data.DataRowView).Row.ItemArray[7].ToString()),
                        (item as System.Data.DataRowView).Row.ItemArray[6].ToString(),
                        (item as System.Data.DataRowView).Row.ItemArray[5].ToString(),
                        (item as System.Data.DataRowView).Row.ItemArray[4].ToString(),
                        (item as System.Data.DataRowView).Row.ItemArray[3].ToString(),
                        (bool)(item as System.Data.DataRowView).Row.ItemArray[1]));
                }

                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = SendList;
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message, "خطا");
            }
            finally
            {
                // Runs whether or not loading failed, so the Persian culture is always restored
                // and the loading window closed.
                System.Threading.Thread.CurrentThread.CurrentCulture = new Classes.PersianCulture();
                System.Threading.Thread.CurrentThread.CurrentUICulture = new Classes.PersianCulture();
                loading.Close();
            }
        }

        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad loading = new winLoad();
            try
            {
                // ToList takes a snapshot, so removing items from SendList inside the loop does
                // not alter the collection being enumerated. Nothing happens when no item is
                // checked.
                List<Classes.csSendSecretaryMessage> Del = SendList.Where(p => p.Active).ToList();
                if (Del.Count > 0)
                {
                    if (MessageBox.Show("آیا میخواهید پیام های مورد نظر را حذف نمایید", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        loading.Loaded += (a, n) => { loading.Show(); };
                        loading.Show();
                        // One command and one open connection serve all deletions; only the
                        // command text changes for each id.
                        OleDbCommand oleDbCommandRemove = new OleDbCommand();
                        oleDbCommandRemove.Connection = con;
                        con.Open();
                        foreach (var delItem in Del)
                        {
                            oleDbCommandRemove.CommandText = string.Format("delete from SecretarySendMessage where id={0}", delItem.id);
                            oleDbCommandRemove.ExecuteNonQuery();
                            // Each item leaves SendList right after its row is deleted. If a later
                            // delete throws, SendList still holds exactly the undeleted items, and
                            // the catch rebinds it.
                            SendList.Remove(delItem);
                        }
                        loading.Close();
                        MessageBox.Show("پیام مورد نظر حذف گردید");
                        con.Close();

                        // Restoring the placeholder makes TextChanged bind the full SendList; the
                        // explicit rebind below does the same for the updated list.
                        txtSearchShowMessage.Text = "نام منشی_نام گیرنده_شماره گیرنده";
                        lstEditMessage.ItemsSource = null;
                        lstEditMessage.ItemsSource = SendList;
                    }
                }
            }
            catch (Exception msg)
            {
                // Closing lets the next delete reopen the connection, and rebinding shows which
                // items were removed before the failure.
                con.Close();
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = SendList;
                MessageBox.Show(msg.Message, "خطا");
            }
            finally
            {
                loading.Close();
            }
        }

        private void txtSearchShowMessage_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // TextChanged can fire before lstEditMessage exists, for example while XAML sets
                // the initial text, hence the null check.
                if (lstEditMessage != null)
                {
                    // An empty box or the placeholder shows the full list. Otherwise matching is a
                    // case-insensitive substring test on secretary name, recipient name or
                    // recipient number: "ali" matches "Ali Reza". Matches are listed newest
                    // DateSend first.
                    if (txtSearchShowMessage.Text.Trim() != "" && txtSearchShowMessage.Text.Trim() != "نام منشی_نام گیرنده_شماره گیرنده")
                    {
                        lstEditMessage.ItemsSource = null;
                        lstEditMessage.ItemsSource = SendList.AsQueryable().Where(q =>
                         q.SecretaryName.ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower())
                         || q.ReciveName.ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower())
                         || q.ReciveNumber.ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower())).OrderByDescending(w => w.DateSend).ToList();
                    }
                    else
                    {
                        lstEditMessage.ItemsSource = null;
                        lstEditMessage.ItemsSource = SendList;
                    }
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message, "خطا");
            }
        }

        /// <summary>
        /// Puts the placeholder back when the box is left empty; GotFocus removes it again so
        /// typing starts blank.
        /// </summary>
        private void txtSearchShowMessage_LostFocus_1(object sender, RoutedEventArgs e)
        {
            if (txtSearchShowMessage.Text == "")
            {
                txtSearchShowMessage.Text = "نام منشی_نام گیرنده_شماره گیرنده";
            }
        }

        private void txtSearchShowMessage_GotFocus_1(object sender, RoutedEventArgs e)
        {
            if (txtSearchShowMessage.Text == "نام منشی_نام گیرنده_شماره گیرنده")
            {
                txtSearchShowMessage.Text = "";
            }
        }

        private void lstEditMessage_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // The delete button is enabled by selection, although deletion itself uses the Active
            // flags.
            if (lstEditMessage.SelectedIndex != -1)
            {
                btnDelete.IsEnabled = true;
            }
            else
            {
                btnDelete.IsEnabled = false;
            }
        }

        private void btnDelete_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalDelete.Visibility = Visibility.Collapsed;
            imgLargeDelete.Visibility = Visibility.Visible;
        }

        private void btnDelete_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalDelete.Visibility = Visibility.Visible;
            imgLargeDelete.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Clears Active only on the items currently shown; in a filtered view these are the same
        /// objects as in SendList. Items.Refresh re-renders the rows so the checkboxes show the new
        /// values.
        /// </summary>
        private void chkCheck_Unchecked_1(object sender, RoutedEventArgs e)
        {
            if (lstEditMessage != null)
            {
                if (lstEditMessage.ItemsSource != null)
                {
                    foreach (var item in lstEditMessage.ItemsSource)
                    {
                        if ((item as Classes.csSendSecretaryMessage).Active)
                        {
                            (item as Classes.csSendSecretaryMessage).Active = false;
                        }
                    }
                    lstEditMessage.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Marks every shown item as Active so delete will remove exactly what the current filter
        /// displays.
        /// </summary>
        private void chkCheck_Checked_1(object sender, RoutedEventArgs e)
        {
            if (lstEditMessage != null)
            {
                if (lstEditMessage.ItemsSource != null)
                {
                    foreach (var item in lstEditMessage.ItemsSource)
                    {
                        if (!(item as Classes.csSendSecretaryMessage).Active)
                        {
                            (item as Classes.csSendSecretaryMessage).Active = true;
                        }
                    }
                    lstEditMessage.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Unlike the Help dialog used elsewhere, this launches the help executable as a separate
        /// process once it is found under Direct\Help.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            if (File.Exists(winLoginUserNamePass.Direct + @"\Help\SecterarySendReport.exe"))
            {
                System.Diagnostics.Process.Start(winLoginUserNamePass.Direct + @"\Help\SecterarySendReport.exe");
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
