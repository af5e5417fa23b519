/*
 * Loads the rows of the SecretarySendMessageAdmin table from an OLE DB database into a list view,
 * and lets the user search, check and delete them. When the list control loads, every row is read
 * into SendList, which then backs the view. The search box switches the view between SendList and
 * a filtered copy. The header checkbox sets or clears Active on whatever rows are currently shown.
 * Delete removes the Active rows of SendList, so it depends on the load having filled SendList
 * first; every database call goes through the shared con1 connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Management;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using System.Data.OleDb;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucSendMessageReportSecretaryAdmin.xaml
    /// </summary>
    public partial class ucSendMessageReportSecretaryAdmin : UserControl
    {
        #region Private Members

        /// <summary>
        /// Holds every loaded row, highest id first; it is the view's full source, the base for
        /// search filtering and the set the delete handler scans.
        /// </summary>
        List<csReportSendMessageSecretaryAdmin> SendList = new List<csReportSendMessageSecretaryAdmin>();
        List<csReportSendMessageSecretaryAdmin> ReportList = new List<csReportSendMessageSecretaryAdmin>();
        /// <summary>
        /// One connection shared by the load and delete handlers; the delete handler opens and
        /// closes it around its loop.
        /// </summary>
        OleDbConnection con1 = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);

        #endregion

        #region Constractor

        public ucSendMessageReportSecretaryAdmin()
        {
            InitializeComponent();
        }

        #endregion

        #region Event

        /// <summary>
        /// حذف پیام های انتخاب شده
        /// </summary>
        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            var winLoading = new winLoad();
            try
            {
                // Scans the full SendList rather than the shown rows, so checked rows hidden by
                // the current search are deleted too, because the filtered view holds these same
                // objects.
                var listcheck = SendList.Where(p => p.Active).ToList();
                if (listcheck.Count > 0)
                {
                    if (MessageBox.Show("آیا میخواهید پیام مورد نظر را حذف نمایید", "", MessageBoxButton.YesNo,
                                            MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // The loading window is shown immediately and shown again when its Loaded
                        // event fires.
                        winLoading.Loaded += (a, c) =>
                        {
                            winLoading.Show();
                        };
                        winLoading.Show();
                        OleDbCommand myCommand = new OleDbCommand();
                        myCommand.Connection = con1;
                        // Opened once for the whole loop; each id runs as its own DELETE, so if
                        // one fails partway the earlier rows stay deleted and the catch rebinds
                        // the view to what remains in SendList.
                        con1.Open();
                        foreach (var item in listcheck)
                        {
                            // The id is formatted into the SQL text, e.g. id 42 gives "delete from
                            // SecretarySendMessageAdmin where id=42".
                            myCommand.CommandText = string.Format("delete from SecretarySendMessageAdmin where id={0}", item.id);
                            myCommand.ExecuteNonQuery();
                            // Removing from SendList inside the loop is allowed because the loop
                            // walks listcheck, a separate list.
                            SendList.Remove(item);
                        }
                        winLoading.Close();
                        MessageBox.Show("پیام های مورد نظر حذف گردید");
                        con1.Close();
                        // Clearing ItemsSource before setting it again makes the view rebind,
                        // since SendList is a plain List that raises no change notifications.
                        lstEditMessage.ItemsSource = null;
                        lstEditMessage.ItemsSource = SendList;
                    }
                }
            }
            catch (Exception ex)
            {
                con1.Close();
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = SendList;
                MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                // Runs on every path, including when nothing is checked or the user answers No, so
                // the loading window is closed even if it was never shown.
                winLoading.Close();
            }
        }

        /// <summary>
        /// دو متد زیر جهت تغییر آیکن دکمه هنگام قرار گرفتن ماوس روی آن می باشد
        /// </summary>
        private void btnDelete_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Swaps the small delete icon for the large one while the mouse is over the button;
            // MouseLeave swaps them back.
            imgSmalDelete.Visibility = System.Windows.Visibility.Hidden;
            imgLargeDelete.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnDelete_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalDelete.Visibility = System.Windows.Visibility.Visible;
            imgLargeDelete.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// منبع داده جدول با تغییر متن باکس جستجو تغییر می کند
        /// </summary>
        private void txtSearchShowMessage_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Guards against the handler running before lstEditMessage exists.
                if (lstEditMessage != null)
                {
                    // The watermark text counts as empty and shows the full list; otherwise the
                    // match is case-insensitive on secretary name or sender number, e.g. typing
                    // "09" keeps any row whose sender number contains 09.
                    if (txtSearchShowMessage.Text.Trim() != "" && txtSearchShowMessage.Text.Trim() != "نام منشی_شماره مدیر")
                    {
                        lstEditMessage.ItemsSource = null;
                        // The result is a new list holding the same objects as SendList, so rows
                        // checked here are marked in SendList too; a null name or number throws
                        // and is reported by the catch.
                        lstEditMessage.ItemsSource = SendList.AsQueryable().Where(q => q.SecretaryName.ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower()) || q.SenderNumber.ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower())).ToList();
                    }
                    else
                    {
                        lstEditMessage.ItemsSource = null;
                        lstEditMessage.ItemsSource = SendList;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// متد زیر برای بر طرف کردن واترمارک باکس جستجو هنگام کلیک کردن روی آن است
        /// </summary>
        private void txtSearchShowMessage_GotFocus_1(object sender, RoutedEventArgs e)
        {
            // Clears only the exact watermark text, so text the user typed is kept on focus.
            if (txtSearchShowMessage.Text == "نام منشی_شماره مدیر")
            {
                txtSearchShowMessage.Text = "";
            }
        }

        /// <summary>
        /// متد زیر برای نمایش واتر مارک طولی در قسمت جستجو می باشد
        /// </summary>
        private void txtSearchShowMessage_LostFocus_1(object sender, RoutedEventArgs e)
        {
            // Restores the watermark when the box is left empty; TextChanged then treats it as
            // empty and shows all rows.
            if (txtSearchShowMessage.Text == "")
            {
                txtSearchShowMessage.Text = "نام منشی_شماره مدیر";
            }
        }

        /// <summary>
        /// نمایش پیام های ارسالی منشی ها به مدیران
        /// </summary>
        private void lstEditMessage_Loaded_1(object sender, RoutedEventArgs e)
        {
            var winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (a, c) =>
                {
                    winLoading.Show();
                };
                winLoading.Show();
                // The date cell is turned into text and parsed back with Convert.ToDateTime under
                // this same en-US culture, so both sides of that round trip agree. PersianCulture
                // is set again in finally.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                DataSet dsDataSource = new DataSet();
                // Ordered by id descending, so the highest id is listed first.
                OleDbDataAdapter myCommand = new OleDbDataAdapter("select * from  SecretarySendMessageAdmin order by id desc", con1);
                myCommand.Fill(dsDataSource, "SecretarySendMessageAdmin");
                // Cleared before refilling so a repeated Loaded event does not duplicate rows.
                SendList.Clear();
                foreach (var item in dsDataSource.Tables["SecretarySendMessageAdmin"].DefaultView)
                {
                    // Columns are read by position 0 to 6; column 1 is passed both as a Boolean
                    // and as its text, and column 6 is parsed as a date under the en-US culture
                    // set above.
                    SendList.Add(new csReportSendMessageSecretaryAdmin(
                        (int)(item as DataRowView).Row.ItemArray[0],
                        Convert.ToBoolean((item as DataRowView).Row.ItemArray[1]),
                        (item as DataRowView).Row.ItemArray[2].ToString(),
                        (item as DataRowView).Row.ItemArray[3].ToString(),
                        (item as DataRowView).Row.ItemArray[4].ToString(),
                        (item as DataRowView).Row.ItemArray[5].ToString(),
                        Convert.ToDateTime((item as DataRowView).Row.ItemArray[6].ToString()),
                        (item as DataRowView).Row.ItemArray[1].ToString(), false));
                }
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = SendList;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                // Restores PersianCulture whether or not the load succeeded.
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                winLoading.Close();
            }
        }

        /// <summary>
        /// متد های زیر برای زدن و برداشتن تیک همه چک باکس ها می باشد
        /// </summary>
        private void chkCheck_Unchecked_1(object sender, RoutedEventArgs e)
        {
            if (lstEditMessage != null)
            {
                if (lstEditMessage.ItemsSource != null)
                {
                    // Walks ItemsSource, so only the rows currently shown, filtered or not, are
                    // unchecked; Items.Refresh then redraws them.
                    foreach (var item in lstEditMessage.ItemsSource)
                    {
                        if ((item as csReportSendMessageSecretaryAdmin).Active == true)
                        {
                            (item as csReportSendMessageSecretaryAdmin).Active = false;
                        }
                    }
                    lstEditMessage.Items.Refresh();
                }
            }
        }

        private void chkCheck_Checked_1(object sender, RoutedEventArgs e)
        {
            if (lstEditMessage != null)
            {
                if (lstEditMessage.ItemsSource != null)
                {
                    // Like the unchecked handler, this touches only the shown rows, so a search
                    // followed by select-all marks just the matches.
                    foreach (var item in lstEditMessage.ItemsSource)
                    {
                        if (!((item as csReportSendMessageSecretaryAdmin).Active))
                        {
                            (item as csReportSendMessageSecretaryAdmin).Active = true;
                        }
                    }
                    lstEditMessage.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// باز کردن راهنمای تصویری مرتبط با فرم
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            // The help file path is built from winLoginUserNamePass.Direct; a missing file shows
            // an error message instead of starting a process.
            if (File.Exists(winLoginUserNamePass.Direct + @"\Help\SendReportSecretaryAdmin.exe"))
            {
                Process.Start(winLoginUserNamePass.Direct + @"\Help\SendReportSecretaryAdmin.exe");
            }
            else
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
        }

        /// <summary>
        /// دو متد زیر جهت تغییر آیکن دکمه هنگام قرار گرفتن ماوس روی آن می باشد
        /// </summary>
        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Swaps the small help icon for the large one on hover; MouseLeave swaps them back.
            imgSmalHelp.Visibility = System.Windows.Visibility.Hidden;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Hidden;
        }
        #endregion


    }
}
