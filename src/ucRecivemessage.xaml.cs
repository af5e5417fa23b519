/*
 * A WPF user control that lists received SMS messages stored in an OleDb database, pulls new
 * messages from one of two gateways and hands each one to csAnswerMessageSecretary. It also lets
 * the user search, check and delete messages. When the list loads it reads AllMesageRecive newest
 * first into the shared Recive list, and btnNew fetches through get() and then reloads that table.
 * Load_Poll_messages puts the control into poll mode: it hides the toolbar, the search box and the
 * sender column and fills the list from ReciveMessagePoll. From then on get() and the Loaded
 * handler return at once. Recive backs the ListView, and search, check-all and delete all work on
 * its objects.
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
using RestSharp;
using Newtonsoft.Json;
using System.Threading;
using System.Globalization;
using SendMessageProject.Classes;
using System.IO;
using System.Diagnostics;

namespace SendMessageProject
{
	/// <summary>
	/// Interaction logic for ucReciveMessage.xaml
	/// </summary>
	public partial class ucReciveMessage : UserControl
	{
        /// <summary>
        /// Only Load_Poll_messages sets this, and nothing clears it, so poll mode lasts for the
        /// life of the control.
        /// </summary>
        bool fromPoll = false;
        public void Load_Poll_messages(int id)
        {
            try
            {
                fromPoll = true;
                tlbUpSetting.Visibility = System.Windows.Visibility.Collapsed;
                stpSearch.Visibility = System.Windows.Visibility.Collapsed;
                colSender.Visibility = System.Windows.Visibility.Collapsed;
                // US culture makes Convert.ToDateTime parse the stored date text with US rules;
                // this method leaves the thread in en-US afterwards.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                DataSet AllShowMessage = new DataSet();
                // OleDb binds ? placeholders by position, so the parameter name below is only a
                // label.
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  ReciveMessagePoll WHERE idPoll=?", con);
                da.SelectCommand.Parameters.AddWithValue("@idPoll", id);
                da.Fill(AllShowMessage, "AllMesageRecive");
                // Each row gets a 1-based running number in query order, so the first row is 1,
                // the second 2, and so on.
                int i = 0;
                // Clearing first keeps repeated calls from appending to rows already loaded.
                Recive.Clear();
                foreach (DataRowView dr in AllShowMessage.Tables["AllMesageRecive"].DefaultView)
                {
                    // Poll rows pass an empty string in the fourth argument and read the date from
                    // column 5, whereas inbox rows read columns 2 and 4.
                    Recive.Add(new csReciveMessage(
                        false,
                        i = i + 1,
                        dr.Row.ItemArray[3].ToString(),
                        "",
                        Convert.ToDateTime(dr.Row.ItemArray[5].ToString()),
                        dr.Row.ItemArray[1].ToString(),
                        Convert.ToInt32(dr.Row.ItemArray[0])));
                }
                // Recive is the same List instance each time and raises no change events, so the
                // source is nulled and reassigned to force the ListView to rebind.
                lstReportReciveMessage.ItemsSource = null;
                lstReportReciveMessage.ItemsSource = Recive;
            }
            catch (Exception ex)
            {
                // On failure fromPoll stays true and the hidden parts stay collapsed.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        public void get()
        {
            if (fromPoll)
                return;
            // IsChecked is bool?, so an unchecked or indeterminate radio button both route to
            // Get3000.
            if (rdb1000.IsChecked ==true)
            {
                Get1000();
            }
            else
            {
                Get3000();
            }
        }
        private bool flag = true;
        /// <summary>
        /// All queries share one connection; the data adapters open and close it themselves, while
        /// delete opens it explicitly.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);
        /// <summary>
        /// This is the master list, and search results are new lists holding the same objects, so
        /// Active flags set in a filtered view remain on these items.
        /// </summary>
        List<csReciveMessage> Recive = new List<csReciveMessage>();
        public ucReciveMessage()
		{
			this.InitializeComponent();
		}

        /// <summary>
        /// The reply to the "1" call is read as a number, and messages are fetched with "2" and
        /// answered while it stays above zero. The count is queried again after each answer. Any
        /// failure, including a reply that is not a number, ends the fetch and is shown.
        /// </summary>
        private void Get3000()
        {
            try
            {

                ir.gartevel7.SMS_Service sms = new ir.gartevel7.SMS_Service();
                string recive = sms.SMS_Get(MainWindow.SMSUserName, MainWindow.SMSPassword, "1");
                // The first check uses Int16, so a count above 32767 throws OverflowException and
                // lands in the catch.
                if (Convert.ToInt16(recive) > 0)
                {
                    while (Convert.ToInt32(recive) > 0)
                    {
                        string text = sms.SMS_Get(MainWindow.SMSUserName, MainWindow.SMSPassword, "2");
                        new csAnswerMessageSecretary().Answer(new msgSMS(text));
                        // Recive is not reloaded here, so new rows only show once btnNew reloads
                        // the table.
                        lstReportReciveMessage.Items.Refresh();
                        recive = sms.SMS_Get(MainWindow.SMSUserName, MainWindow.SMSPassword, "1");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }
        /// <summary>
        /// Static, so it touches no instance state. It asks the REST gateway for messages on the
        /// configured line, reads the reply as a JSON array of Receive1000 and answers each item in
        /// order.
        /// </summary>
        public static void Get1000()
        {
            try
            {
                var client = new RestClient("http://sms-gateway.example");
                var request = new RestRequest("api/myreceivesms1000", Method.GET);
                request.AddParameter("smsNumber", MainWindow.Sms1000Line);

                IRestResponse response = client.Execute(request);


                var result = response.Content;

                // Only the exact text "[]" skips deserialization. Any other body, including an
                // error reply, goes to the deserializer, and a parse failure is shown by the
                // catch.
                if (result != "[]")
                {
                    var values = JsonConvert.DeserializeObject<List<Receive1000>>(result);
                    foreach (var item in values)
                    {
                        msgSMS sms = new msgSMS(item.ID.ToString(), item.FromNumber, item.setDate, item.Body);
                        new csAnswerMessageSecretary().Answer(sms);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// btnNew also calls this directly with null arguments, which is possible because neither
        /// argument is used.
        /// </summary>
        private void lstReportReciveMessage_Loaded_1(object sender, RoutedEventArgs e)
        {
            if (fromPoll)
                return;
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += new RoutedEventHandler(delegate { winLoading.Show(); });
                winLoading.Show();
                // Dates are parsed under en-US, and the thread switches to PersianCulture only
                // after a successful load. If loading throws, the thread stays in en-US.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                DataSet AllShowMessage = new DataSet();
                // Descending id puts the newest messages first.
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  AllMesageRecive order by id desc", con);
                da.Fill(AllShowMessage, "AllMesageRecive");
                int i = 0;
                Recive.Clear();
                foreach (DataRowView dr in AllShowMessage.Tables["AllMesageRecive"].DefaultView)
                {
                    Recive.Add(new csReciveMessage(
                        false,
                        i = i + 1,
                        dr.Row.ItemArray[3].ToString(),
                        dr.Row.ItemArray[2].ToString(),
                        Convert.ToDateTime(dr.Row.ItemArray[4].ToString()),
                        dr.Row.ItemArray[1].ToString(),
                        Convert.ToInt32(dr.Row.ItemArray[0])));
                }
                lstReportReciveMessage.ItemsSource = null;
                lstReportReciveMessage.ItemsSource = Recive;
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "خطا");
            }
            finally
            {
                // The loading window closes whether or not the load failed.
                winLoading.Close();
            }
        }
        /// <summary>
        /// Fetches new messages, then reloads the table so the list shows the result. In poll mode
        /// both calls return immediately, so only the loading window flashes.
        /// </summary>
        private void btnNew_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            winLoading.Loaded += new RoutedEventHandler(delegate { winLoading.Show(); });
            winLoading.Show();
            get();
            lstReportReciveMessage_Loaded_1(null,null);
            winLoading.Close();
        }
        /// <summary>
        /// The filter is a trimmed, case-insensitive substring match on sender number or name. For
        /// example, typing " 0912 " keeps a message from 09121234567. The placeholder text restores
        /// the full list.
        /// </summary>
        private void txtSearchShowMessage_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // TextChanged can fire while the XAML is still being built, before the list
                // exists.
                if (lstReportReciveMessage != null)
                {
                    if (txtSearchShowMessage.Text != "نام فرستنده - شماره فرستنده")
                    {
                        lstReportReciveMessage.ItemsSource = null;
                        // The filtered result is a new list, so check-all acts only on the rows
                        // shown, while delete still reads Recive.
                        lstReportReciveMessage.ItemsSource = Recive.Where(q => (q.SenderNumber.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower()) || q.SenderName.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower()))).ToList();
                    }
                    else
                    {
                        lstReportReciveMessage.ItemsSource = null;
                        lstReportReciveMessage.ItemsSource = Recive;
                    }
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "خطا");
            }
        }
        /// <summary>
        /// Clears the placeholder text on focus so the user starts typing into an empty box.
        /// </summary>
        private void txtSearchShowMessage_GotFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtSearchShowMessage.Text == "نام فرستنده - شماره فرستنده")
                {
                    txtSearchShowMessage.Text = "";
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "خطا");
            }
        }
        /// <summary>
        /// Puts the placeholder back when the box is left empty, and TextChanged then restores the
        /// full list.
        /// </summary>
        private void txtSearchShowMessage_LostFocus_1(object sender, RoutedEventArgs e)
        {
            if (txtSearchShowMessage.Text == "")
            {
                txtSearchShowMessage.Text = "نام فرستنده - شماره فرستنده";
            }
        }
        /// <summary>
        /// The hover handlers here and for delete and help swap a small icon for a large one and
        /// back.
        /// </summary>
        private void btnNew_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalRefresh.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeRefresh.Visibility = System.Windows.Visibility.Visible;
        }
        private void btnNew_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalRefresh.Visibility = System.Windows.Visibility.Visible;
            imgLargeRefresh.Visibility = System.Windows.Visibility.Collapsed;
        }
        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                // The selection is taken from Recive rather than from the view, so checked rows
                // hidden by the current search are deleted too.
                List<csReciveMessage> lst = Recive.Where(p => p.Active == true).ToList();
                if (lst.Count > 0)
                {
                    if (MessageBox.Show("آیا میخواهید پیام های انتخاب شده را حذف نمایید", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        winLoading.Loaded += new RoutedEventHandler(delegate { winLoading.Show(); });
                        winLoading.Show();
                        OleDbCommand cmd = new OleDbCommand();
                        cmd.Connection = con;
                        // The connection stays open for every delete in the loop and is closed
                        // after it or in the catch.
                        con.Open();
                        foreach (var q in lst)
                        {
                            cmd.CommandText = "delete from AllMesageRecive where id=?";
                            // The command is reused, so its parameters are cleared before each id
                            // is bound.
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@id", q.id);
                            cmd.ExecuteNonQuery();
                            // If a later delete throws, the rows already deleted stay removed from
                            // Recive, but the ListView is not rebound.
                            Recive.Remove(q);
                        }
                        winLoading.Close();
                        MessageBox.Show("حذف با موفقییت انجام شد");
                        con.Close();
                        // Resetting the placeholder fires TextChanged, which already rebinds the
                        // full list, before the explicit rebind below.
                        txtSearchShowMessage.Text = "نام فرستنده - شماره فرستنده";
                        lstReportReciveMessage.ItemsSource = null;
                        lstReportReciveMessage.ItemsSource = Recive;
                    }
                }
            }
            catch (Exception ee)
            {
                con.Close();
                MessageBox.Show(ee.Message);
            }
            finally
            {
                winLoading.Close();
            }
        }
        private void btnDelete_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalDelete.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeDelete.Visibility = System.Windows.Visibility.Visible;
        }
        private void btnDelete_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalDelete.Visibility = System.Windows.Visibility.Visible;
            imgLargeDelete.Visibility = System.Windows.Visibility.Collapsed;
        }
        private void lstReportReciveMessage_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
        }
        /// <summary>
        /// Marks every row in the current ItemsSource as Active, which is the filtered list when a
        /// search is in effect.
        /// </summary>
        private void chkCheck_Checked_1(object sender, RoutedEventArgs e)
        {
            if (lstReportReciveMessage != null)
            {
                if (lstReportReciveMessage.ItemsSource != null)
                {
                    foreach (var q in lstReportReciveMessage.ItemsSource)
                    {
                        if ((q as csReciveMessage).Active == false)
                        {
                            (q as csReciveMessage).Active = true;
                        }
                    }
                    // Refresh redraws the rows so their check boxes show the changed Active
                    // values.
                    lstReportReciveMessage.Items.Refresh();
                }
            }
        }
        private void chkCheck_Unchecked_1(object sender, RoutedEventArgs e)
        {
            if (lstReportReciveMessage != null)
            {
                if (lstReportReciveMessage.ItemsSource != null)
                {
                    foreach (var q in lstReportReciveMessage.ItemsSource)
                    {
                        if ((q as csReciveMessage).Active == true)
                        {
                            (q as csReciveMessage).Active = false;
                        }
                    }
                    lstReportReciveMessage.Items.Refresh();
                }
            }
        }
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            // The help file is an executable under the application directory's Help folder and is
            // started only if it exists.
            if (File.Exists(winLoginUserNamePass.Direct + "\\Help\\ReciveReport.exe"))
            {
                Process.Start(winLoginUserNamePass.Direct + "\\Help\\ReciveReport.exe");
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }
        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }
        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
