/*
 * Lists the messages stored in the SecretaryReciveMessageAdmin table, and lets the user refresh,
 * search, check and delete them. The list's Loaded handler reads every row through conS into
 * Recive, newest first, and binds Recive to the list. The search box binds either a filtered copy
 * of Recive or the whole of Recive. The check-all box sets Active on whatever is currently shown.
 * Delete removes every Active row from the database and from Recive. get() polls an SMS web
 * service and passes each fetched message to csAnswerMessageSecretary, while the refresh button
 * calls ucReciveMessage.Get1000 and then reloads the list through the Loaded handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.OleDb;
using System.Data;
using System.Threading;
using SendMessageProject.Classes;
using ClosedXML.Excel;
using System.Diagnostics;
using System.Globalization;

namespace SendMessageProject
{
    public partial class ucReciveMessageSecretaryAdmin : UserControl
    {
        /// <summary>
        /// Connection to the message store. It is opened explicitly only around the delete loop;
        /// the Fill call in the load handler opens and closes it on its own.
        /// </summary>
        OleDbConnection conS = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        /// <summary>
        /// Every row loaded from SecretaryReciveMessageAdmin. Search, check-all and delete all work
        /// on these same objects, and Active marks a row as checked.
        /// </summary>
        List<csReciveMessageAdminSecretary> Recive = new List<csReciveMessageAdminSecretary>();
        List<csReciveMessageAdminSecretary> Report = new List<csReciveMessageAdminSecretary>();
        public ucReciveMessageSecretaryAdmin()
        {
            InitializeComponent();            
        }
        /// <summary>
        /// Calls the service with "1" and treats the reply as a count of waiting messages. While
        /// that count is positive, it fetches one message with "2", hands it to Answer, refreshes
        /// the list and asks for the count again. A non-numeric reply throws, and the catch shows
        /// the exception text.
        /// </summary>
        public void get()
        {
            try
            {
                ir.gartevel7.SMS_Service sms = new ir.gartevel7.SMS_Service();
                string Result = sms.SMS_Get(MainWindow.SMSUserName, MainWindow.SMSPassword, "1");
                if (Convert.ToInt16(Result) > 0)
                {
                    // The count is read again at the end of every pass, so the loop ends only once
                    // the service reports zero or less.
                    while (Convert.ToInt32(Result) > 0)
                    {
                        string Result2 = sms.SMS_Get(MainWindow.SMSUserName, MainWindow.SMSPassword, "2");
                        csAnswerMessageSecretary c = new csAnswerMessageSecretary();
                        c.Answer(new msgSMS(Result2));
                        lstReportReciveMessage.Items.Refresh();
                        Result = sms.SMS_Get(MainWindow.SMSUserName, MainWindow.SMSPassword, "1");
                    }
                }
                else
                {
                    MessageBox.Show("پیامی دریافت نشد");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The Loaded handler is called directly with null arguments to reload Recive after
        /// Get1000. This works because the handler never reads its sender or event arguments.
        /// </summary>
        private void btnNew_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            winLoading.Loaded += (_s, _e) =>
            {
                winLoading.Show();
            };
            winLoading.Show();
            ucReciveMessage.Get1000();
            lstReportReciveMessage_Loaded_1(null, null);
            winLoading.Close();
        }

        private void btnNew_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalRefresh.Visibility = Visibility.Collapsed;
            imgLargeRefresh.Visibility = Visibility.Visible;
        }

        private void btnNew_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalRefresh.Visibility = Visibility.Visible;
            imgLargeRefresh.Visibility = Visibility.Collapsed;
        }

        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                // The selection is taken from all of Recive, not only from the filtered view. A
                // row that was checked and then hidden by a search is deleted as well.
                List<csReciveMessageAdminSecretary> lst = Recive.Where(p => p.Active).ToList();
                if (lst.Count > 0)
                {
                    MessageBoxResult result = MessageBox.Show("آیا میخواهید پیام های انتخاب شده را حذف نمایید", "", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    if (result == MessageBoxResult.Yes)
                    {
                        winLoading.Loaded += (_s, _e) =>
                        {
                            winLoading.Show();
                        };
                        winLoading.Show();
                        OleDbCommand cmd = new OleDbCommand();
                        cmd.Connection = conS;
                        // One open connection serves the whole loop. Each row is deleted by id and
                        // then removed from Recive, so if a later delete fails, the rows already
                        // deleted are gone from both the table and the list before the catch
                        // rebinds.
                        conS.Open();
                        foreach (csReciveMessageAdminSecretary c in lst)
                        {
                            cmd.CommandText = String.Format("delete from SecretaryReciveMessageAdmin where id={0}", c.id);
                            cmd.ExecuteNonQuery();
                            Recive.Remove(c);
                        }
                        winLoading.Close();
                        MessageBox.Show("حذف با موفقییت انجام شد");
                        conS.Close();
                        // Resetting the search text to the placeholder fires TextChanged, which
                        // binds the full list again.
                        txtSearchShowMessage.Text = "نام منشی_شماره مدیر";
                        // ItemsSource is cleared first because assigning the same list instance
                        // again would not rebuild the view after items were removed.
                        lstReportReciveMessage.ItemsSource = null;
                        lstReportReciveMessage.ItemsSource = Recive;
                    }
                }
            }
            catch (Exception ex)
            {
                winLoading.Close();
                conS.Close();
                lstReportReciveMessage.ItemsSource = null;
                lstReportReciveMessage.ItemsSource = Recive;
                MessageBox.Show(ex.Message);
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
        /// Filters Recive by a trimmed, case-insensitive substring match on SecretaryName or
        /// ReciveNumber; for example, typing " 0912 " matches a ReciveNumber of "09121234567". The
        /// placeholder text restores the full list. The null check covers TextChanged firing before
        /// the list control exists.
        /// </summary>
        private void txtSearchShowMessage_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            if (lstReportReciveMessage != null)
            {
                try
                {
                    if (txtSearchShowMessage.Text != "نام منشی_شماره مدیر")
                    {
                        lstReportReciveMessage.ItemsSource = null;
                        lstReportReciveMessage.ItemsSource = Recive.Where(q => (q.SecretaryName.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower()) || q.ReciveNumber.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower()))).ToList();

                    }
                    else
                    {
                        lstReportReciveMessage.ItemsSource = null;
                        lstReportReciveMessage.ItemsSource = Recive;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "خطا");
                }
            }
        }

        /// <summary>
        /// Clears the placeholder on focus so typing starts from empty text.
        /// </summary>
        private void txtSearchShowMessage_GotFocus_1(object sender, RoutedEventArgs e)
        {
            if (this.txtSearchShowMessage.Text == "نام منشی_شماره مدیر")
                this.txtSearchShowMessage.Text = "";
        }

        /// <summary>
        /// Puts the placeholder back when the box is left empty, and that in turn restores the full
        /// list.
        /// </summary>
        private void txtSearchShowMessage_LostFocus_1(object sender, RoutedEventArgs e)
        {
            if (this.txtSearchShowMessage.Text == "")
                this.txtSearchShowMessage.Text = "نام منشی_شماره مدیر";
        }

        /// <summary>
        /// Reloads Recive from the table in descending id order. The thread culture is switched to
        /// en-US so that Convert.ToDateTime parses the stored date text as Gregorian, and the
        /// finally block restores PersianCulture and closes the loading window whether or not
        /// loading succeeded.
        /// </summary>
        private void lstReportReciveMessage_Loaded_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (_s, _e) =>
                {
                    winLoading.Show();
                };
                winLoading.Show();
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                DataSet ds = new DataSet();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  SecretaryReciveMessageAdmin order by id desc", conS);
                da.Fill(ds, "SecretaryReciveMessageAdmin");
                Recive.Clear();
                foreach (var item in ds.Tables["SecretaryReciveMessageAdmin"].DefaultView)
                {
                    // Column positions: 0 is the id, 1 to 3 are the text fields in the
                    // constructor's order, and 4 is the date. Every loaded row starts unchecked.
                    Recive.Add(new csReciveMessageAdminSecretary((item as DataRowView).Row.ItemArray[1].ToString(), (item as DataRowView).Row.ItemArray[2].ToString(), (item as DataRowView).Row.ItemArray[3].ToString(), Convert.ToDateTime((item as DataRowView).Row.ItemArray[4].ToString()), false, Convert.ToInt32((item as DataRowView).Row.ItemArray[0])));
                }
                lstReportReciveMessage.ItemsSource = null;
                lstReportReciveMessage.ItemsSource = Recive;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                winLoading.Close();
            }
        }

        private void lstReportReciveMessage_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Only the items currently shown are checked. A filtered source holds the same objects as
        /// Recive, so their Active flags change there too, and Items.Refresh redraws the
        /// checkboxes.
        /// </summary>
        private void chkCheck_Checked_1(object sender, RoutedEventArgs e)
        {
            if (lstReportReciveMessage != null)
            {
                if (lstReportReciveMessage.ItemsSource != null)
                {
                    foreach (object c in lstReportReciveMessage.ItemsSource)
                    {
                        if (!(c as csReciveMessageAdminSecretary).Active)
                        {
                            (c as csReciveMessageAdminSecretary).Active = true;
                        }
                    }
                    lstReportReciveMessage.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Mirrors the check-all handler. It clears Active on the shown items only.
        /// </summary>
        private void chkCheck_Unchecked_1(object sender, RoutedEventArgs e)
        {
            if (lstReportReciveMessage != null)
            {
                if (lstReportReciveMessage.ItemsSource != null)
                {
                    foreach (object c in lstReportReciveMessage.ItemsSource)
                    {
                        if ((c as csReciveMessageAdminSecretary).Active)
                        {
                            (c as csReciveMessageAdminSecretary).Active = false;
                        }
                    }
                    lstReportReciveMessage.Items.Refresh();
                }
            }

        }

        /// <summary>
        /// Starts the help program from the Help folder under winLoginUserNamePass.Direct, and
        /// shows an error if the file is missing.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            if (File.Exists(winLoginUserNamePass.Direct + "\\Help\\ReciveMessageSecretaryAdmin.exe"))
            {
                Process.Start(winLoginUserNamePass.Direct + "\\Help\\ReciveMessageSecretaryAdmin.exe");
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
