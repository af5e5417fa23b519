/*
 * Shows the rows of the AllMesageSend table whose Resault column is 0, newest id first, and lets
 * the user filter, check, delete or resend them. LoadMessage or AllMessage refill the shared
 * SendList from the database. Search then sets the list's ItemsSource to SendList or to a filtered
 * sequence over it. The delete, resend and check-all handlers act on whatever ItemsSource holds at
 * that moment, using each row's Del flag as its check mark. Both loaders switch the thread culture
 * to en-US while reading rows and set PersianCulture again when they finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Data;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using SendMessageProject.Classes;
using System.Threading;
using System.Globalization;
using System.IO;
namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucNotSendMessage.xaml
    /// </summary>
    public partial class ucNotSendMessage : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Holds the rows from the last LoadMessage or AllMessage call; it is cleared and refilled
        /// on each load, and every search result is a subset of it.
        /// </summary>
        List<csSendMessageWizard> SendList = new List<csSendMessageWizard>();
        List<csSendMessageWizard> SearchList = new List<csSendMessageWizard>();
        /// <summary>
        /// One connection shared by all handlers; each database step opens it and closes it again,
        /// and the catch blocks close it too, because Open on a connection that is still open
        /// throws.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);
        /// <summary>
        /// Filled by btnResend_Click_1 with the checked rows and handed to winDelayMessage; it is
        /// cleared at the start of each resend.
        /// </summary>
        List<csWizardMessage> SelectedSend = new List<csWizardMessage>();
        public ucNotSendMessage()
        {
            InitializeComponent();
        }
        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            // Created before the try so the finally can close it on every path, including when
            // nothing is checked or the user answers No.
            winLoad winLoading = new winLoad();
            try
            {
            // Checked rows are taken from the filtered view, so a row hidden by the current
            // search is kept.
            List<csSendMessageWizard> Del = lstEditMessage.ItemsSource.Cast<csSendMessageWizard>().Where(p => p.Del == true).ToList();
            // With no checked rows, nothing is asked, deleted or shown.
            if (Del.Count > 0)
            {
                if (System.Windows.MessageBox.Show("آیا مایل به حذف پیام ها هستید", "", MessageBoxButton.YesNo, MessageBoxImage.Question)== MessageBoxResult.Yes)
                {
                    winLoading.Loaded += (a, c) =>
                    {
                        winLoading.Show();
                    };
                    winLoading.Show();
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = con;
                    // The connection stays open for the whole loop, and one command is reused with
                    // a new id each time.
                    con.Open();
                    foreach (var item in Del)
                    {
                        cmd.CommandText = string.Format("delete from AllMesageSend where id={0}", item.id);
                        cmd.ExecuteNonQuery();
                        // Removing the row from SendList keeps the in-memory list in line with the
                        // table before the reload below replaces it.
                        SendList.Remove(item);
                    }
                    con.Close();
                    lstEditMessage.ItemsSource = null;
                    // The reload size follows the checked size button; for example, toptree gives
                    // 300 rows. If no button is checked the list stays empty after the null
                    // assignment above. Search is not called here, so a text or date filter shown
                    // before the delete is not applied again until one of its inputs changes.
                    if (topone.IsChecked.Value)
                    {
                        LoadMessage(100);
                    }
                    else if (toptree.IsChecked.Value)
                    {
                        LoadMessage(300);
                    }
                    else if (topFive.IsChecked.Value)
                    {
                        LoadMessage(500);
                    }
                    else if (topOneH.IsChecked.Value)
                    {
                        LoadMessage(1000);
                    }
                    else if (topall.IsChecked.Value)
                    {
                        AllMessage();
                    }
                    // Closed before the success message so it does not stay over the message box;
                    // the finally's second Close covers the early-exit and error paths.
                    winLoading.Close();
                    System.Windows.MessageBox.Show("حذف انجام شد");
                }
            }
            }
            catch (Exception ex)
            {
                // Closing here lets the next operation open the shared connection again after a
                // failed delete.
                con.Close();
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                winLoading.Close();
            }
        }

        private void btnDelete_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalDelete.Visibility = System.Windows.Visibility.Hidden;
            imgLargeDelete.Visibility = System.Windows.Visibility.Visible;

        }

        private void btnDelete_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalDelete.Visibility = System.Windows.Visibility.Visible;
            imgLargeDelete.Visibility = System.Windows.Visibility.Hidden;
        }

        private void lstEditMessage_Loaded_1(object sender, RoutedEventArgs e)
        {
            // The first display loads the newest 100 rows and then applies whatever search inputs
            // are already set.
            LoadMessage(100);
            Search();

        }
        /// <summary>
        /// Top goes straight into "select top N". Because rows are ordered by id descending, Top =
        /// 500 yields the 500 highest ids among the rows with Resault 0.
        /// </summary>
        private void LoadMessage(int Top)
        {
            winLoad winLoading = new winLoad();
            try
            {
            winLoading.Loaded += (a, c) =>
            {
                winLoading.Show();
            };
            winLoading.Show();
            // Row dates are converted under en-US. The Persian culture is put back in finally, also
            // after an exception.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

                DataSet MySet = new DataSet();
                // Only rows with Resault = 0 are read; the size limit applies after this filter.
                OleDbDataAdapter MyAdapter = new OleDbDataAdapter(string.Format("select top {0} * from AllMesageSend  where Resault=0 order by id desc",Top), con);
                MyAdapter.Fill(MySet, "AllMesageSend");
                // i numbers the rows in display order: the expression i = i + 1 passes 1 for the
                // first row, 2 for the second, and so on.
                int i = 0;
                SendList.Clear();
                foreach (DataRowView dataRow in MySet.Tables["AllMesageSend"].DefaultView)
                {
                    // Columns are read by position, so this call depends on the table's column
                    // order. Column 14 is passed ahead of columns 10 to 13, and the literal true
                    // and the three empty strings fill arguments that no column supplies. A null
                    // in the id, date or boolean columns makes Convert throw. The catch then shows
                    // the message, and SendList keeps only the rows added before the failing one.
                    SendList.Add(new csSendMessageWizard(Convert.ToInt32(dataRow.Row.ItemArray[0]),
                        i = i + 1,
                        dataRow.Row.ItemArray[1].ToString(),
                        dataRow.Row.ItemArray[2].ToString(),
                        dataRow.Row.ItemArray[3].ToString(),
                        dataRow.Row.ItemArray[4].ToString(),
                        dataRow.Row.ItemArray[5].ToString(),
                      Convert.ToDateTime(dataRow.Row.ItemArray[6]),
                        Convert.ToBoolean(dataRow.Row.ItemArray[7]),
                        dataRow.Row.ItemArray[8].ToString(),
                        true,
                        dataRow.Row.ItemArray[9].ToString(),
                         "",
                         "",
                         "",
                         dataRow.Row.ItemArray[14].ToString(),
                         Convert.ToBoolean(dataRow.Row.ItemArray[10]),
                          dataRow.Row.ItemArray[11].ToString(),
                          Convert.ToBoolean(dataRow.Row.ItemArray[12]),
                          dataRow.Row.ItemArray[13].ToString(),
                          Convert.ToBoolean(dataRow.Row.ItemArray[15])
                        ));
                }

            // When the list element is not available, SendList is still filled but nothing is
            // shown.
            if (lstEditMessage != null)
            {
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = SendList;
                // Setting chkCheck raises its Checked handler only if it was unchecked, which
                // marks every shown row; if it was already checked, no event fires.
                chkCheck.IsChecked = true;
            }

          

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                // Set in finally so the rest of the program is back on PersianCulture even when
                // the query or a conversion failed.
                System.Threading.Thread.CurrentThread.CurrentCulture = new PersianCulture();
                System.Threading.Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                winLoading.Close();
            }
        }
        /// <summary>
        /// Loads every row with Resault 0 instead of a top-N slice. Otherwise it builds rows
        /// exactly as LoadMessage does, and unlike LoadMessage it sets the list without a null
        /// check.
        /// </summary>
        private void AllMessage()
        {
            winLoad winLoading = new winLoad();
            try
            {
            winLoading.Loaded += (a, c) =>
            {
                winLoading.Show();
            };
            winLoading.Show();
                CultureInfo info = new CultureInfo("en-US");
                // While this culture is active, dates format and parse with the pattern
                // "yyyy-MM-dd hh:mm" for both long and short forms. hh is the 12-hour clock, so
                // 14:30 shows as 02:30 with no AM/PM marker.
                info.DateTimeFormat.LongDatePattern = "yyyy-MM-dd hh:mm";
                info.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd hh:mm";
                System.Threading.Thread.CurrentThread.CurrentCulture = info;
                System.Threading.Thread.CurrentThread.CurrentUICulture = info;


                DataSet MySet = new DataSet();
                OleDbDataAdapter MyAdapter = new OleDbDataAdapter("select * from AllMesageSend where Resault=0 order by id desc", con);
                MyAdapter.Fill(MySet, "AllMesageSend");
                int i = 0;
                SendList.Clear();
                foreach (DataRowView dataRow in MySet.Tables["AllMesageSend"].DefaultView)
                {
                    SendList.Add(new csSendMessageWizard(Convert.ToInt32(dataRow.Row.ItemArray[0]),
                           
                        i = i + 1,
                        dataRow.Row.ItemArray[1].ToString(),
                        dataRow.Row.ItemArray[2].ToString(),
                        dataRow.Row.ItemArray[3].ToString(),
                        dataRow.Row.ItemArray[4].ToString(),
                        dataRow.Row.ItemArray[5].ToString(),
                      Convert.ToDateTime(dataRow.Row.ItemArray[6]),
                        Convert.ToBoolean(dataRow.Row.ItemArray[7]),
                        dataRow.Row.ItemArray[8].ToString(),
                        true,
                        dataRow.Row.ItemArray[9].ToString(),
                         "",
                         "",
                         "",
                         dataRow.Row.ItemArray[14].ToString(),
                         Convert.ToBoolean(dataRow.Row.ItemArray[10]),
                          dataRow.Row.ItemArray[11].ToString(),
                          Convert.ToBoolean(dataRow.Row.ItemArray[12]),
                          dataRow.Row.ItemArray[13].ToString(),
                          Convert.ToBoolean(dataRow.Row.ItemArray[15])
                        ));
                }

                // The old source is cleared first so the list rebinds even though SendList is the
                // same instance it may already show.
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = SendList;
                chkCheck.IsChecked = true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new PersianCulture();
                System.Threading.Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                winLoading.Close();
            }
        }

        /// <summary>
        /// Each keystroke runs the whole filter again over SendList; no database query is made.
        /// </summary>
        private void txtSearchShowMessage_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (lstEditMessage != null)
                {
                    Search();
                    
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void txtSearchShowMessage_GotFocus_1(object sender, RoutedEventArgs e)
        {
            // Clears the hint text on focus so typing starts from an empty box. Search treats the
            // hint and an empty box the same way.
            if (txtSearchShowMessage.Text == "نام دریافت کننده-شماره دریافت کننده")
            {
                txtSearchShowMessage.Text = "";
            }
        }

        private void txtSearchShowMessage_LostFocus_1(object sender, RoutedEventArgs e)
        {
            // Puts the hint back when the box is left empty; that assignment raises TextChanged,
            // and the search then shows the unfiltered list.
            if (txtSearchShowMessage.Text == "")
            {
                txtSearchShowMessage.Text = "نام دریافت کننده-شماره دریافت کننده";
            }
        }

        /// <summary>
        /// Each size handler reloads from the database with its own row count and then runs the
        /// current filter on the new rows.
        /// </summary>
        private void topone_Checked_1(object sender, RoutedEventArgs e)
        {
            LoadMessage(100);
            Search();
        }

        private void toptree_Checked_1(object sender, RoutedEventArgs e)
        {
            LoadMessage(300);
            Search();
        }

        private void topFive_Checked_1(object sender, RoutedEventArgs e)
        {
            LoadMessage(500);
            Search();
        }

        private void topOneH_Checked_1(object sender, RoutedEventArgs e)
        {
            LoadMessage(1000);
            Search();
        }

        private void topall_Checked_1(object sender, RoutedEventArgs e)
        {
            AllMessage();
            Search();
        }
        private void lstEditMessage_SelectionChanged_1(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// A chosen start date becomes the end picker's minimum and enables that picker. Clearing
        /// the start date disables the end picker but keeps its value, and Search then ignores the
        /// dates because both are needed.
        /// </summary>
        private void dtpStartDate_SelectionChanged_1(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (dtpStartDate.SelectedDateTime.HasValue)
            {
                dtpEndDate.MinDate = dtpStartDate.SelectedDateTime.Value;
                dtpEndDate.IsEnabled = true;
            }
            else
            {
                dtpEndDate.IsEnabled = false;
            }
            Search();
        }

        /// <summary>
        /// A chosen end date caps the start picker; clearing the end date leaves the last cap in
        /// place.
        /// </summary>
        private void dtpEndDate_SelectionChanged_1(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (dtpEndDate.SelectedDateTime.HasValue)
            {
                dtpStartDate.MaxDate = dtpEndDate.SelectedDateTime.Value;
            }
            Search();
        }
        /// <summary>
        /// Picks one of four filters from two inputs: the text (ignored when it is empty or the
        /// hint) and the date range (used only when both pickers have a value). ItemsSource
        /// receives a deferred LINQ query over SendList, so the query runs against the control
        /// values at the time the list enumerates it, for example on Items.Refresh.
        /// </summary>
        private void Search()
        {
            if (lstEditMessage!=null)
            {
            if (txtSearchShowMessage.Text!= "نام دریافت کننده-شماره دریافت کننده" &&
                txtSearchShowMessage.Text != "" &&
                (dtpStartDate.SelectedDateTime.HasValue && dtpEndDate.SelectedDateTime.HasValue)
                )
            {
                lstEditMessage.ItemsSource = null;
                // Dates are compared on .Date, so both ends are whole days. With start and end on
                // the same day, every message sent that day matches. The text matches, after
                // trimming and lower-casing, as a substring of the recipient name or the number.
                lstEditMessage.ItemsSource = SendList.Where(p =>
                       p.DateSend.Date >= dtpStartDate.SelectedDateTime.Value.Date &&
                       p.DateSend.Date <= dtpEndDate.SelectedDateTime.Value.Date &&
                       (p.ReciveName.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower()) ||
                       p.ReciveNumber.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower())));
            }
            else if (txtSearchShowMessage.Text != "نام دریافت کننده-شماره دریافت کننده" && txtSearchShowMessage.Text != "" &&
                (!dtpStartDate.SelectedDateTime.HasValue || !dtpEndDate.SelectedDateTime.HasValue))
            {
                lstEditMessage.ItemsSource = null;
                // Used when there is text but at least one date is missing, so only the name or
                // number must match.
                lstEditMessage.ItemsSource = SendList.Where(p => p.ReciveName.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower())||
                    p.ReciveNumber.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower()));
            }
            else if ((txtSearchShowMessage.Text == "نام دریافت کننده-شماره دریافت کننده" || txtSearchShowMessage.Text == "") &&
                (dtpStartDate.SelectedDateTime.HasValue && dtpEndDate.SelectedDateTime.HasValue))
            {
                lstEditMessage.ItemsSource = null;
                // Used when only the date range is set.
                lstEditMessage.ItemsSource = SendList.Where(p => p.DateSend.Date >= dtpStartDate.SelectedDateTime.Value.Date &&
                    p.DateSend.Date <= dtpEndDate.SelectedDateTime.Value.Date);
            }
            else
            {
                // With no usable text and no full date range, all loaded rows are shown.
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = SendList;
            }
            }
        }

        /// <summary>
        /// Turns each checked row of the current view into a csWizardMessage and deletes that row
        /// from the table before the delay dialog opens. A row therefore leaves the table even if
        /// the dialog does nothing with it.
        /// </summary>
        private void btnResend_Click_1(object sender, RoutedEventArgs e)
        {
            // Created outside the try so the finally closes it whether the resend succeeds, finds
            // nothing checked or fails.
            winLoad winLoading = new winLoad();
            try
            {
            winLoading.Loaded += (a, c) =>
            {
                winLoading.Show();
            };
            winLoading.Show();
            int Total = 0;
            SelectedSend.Clear();
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = con;
            con.Open();
            // Only rows in the current view are looked at, so checked rows hidden by the search
            // are neither resent nor deleted.
            foreach (var item in lstEditMessage.ItemsSource)
            {
                if ((item as csSendMessageWizard).Del == true)
                {
                    // An empty Code becomes 0. Any other text that is not an integer makes
                    // int.Parse throw midway. Rows already deleted in the loop stay deleted, and
                    // the catch closes the connection. Total numbers the selected rows 1, 2, 3 in
                    // view order.
                    SelectedSend.Add(new csWizardMessage((item as csSendMessageWizard).id,
                        int.Parse((item as csSendMessageWizard).Code == "" ? "0" : (item as csSendMessageWizard).Code),
                        (item as csSendMessageWizard).ReciveName,
                        (item as csSendMessageWizard).ReciveNumber,
                        (item as csSendMessageWizard).Mob,
                        (item as csSendMessageWizard).Mob1,
                        "0", "", (item as csSendMessageWizard).Message, Total = Total + 1, false,
                        (item as csSendMessageWizard).BirthDate,
                        (item as csSendMessageWizard).TimeSendDelay,
                        (item as csSendMessageWizard).DayAndYesterDay,
                        (item as csSendMessageWizard).SendWithBirthDate,
                        (item as csSendMessageWizard).Doc,
                        (item as csSendMessageWizard).DateSare));
                    cmd.CommandText = string.Format("delete from AllMesageSend where id={0}", (item as csSendMessageWizard).id);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
            }
            con.Close();
            // The dialog is modal, so the reload below waits until it closes.
            if (SelectedSend.Count > 0)
            {
                winDelayMessage DelayMessaje = new winDelayMessage(SelectedSend);
                DelayMessaje.ShowDialog();
            }
            else
            {
                // Closed before the prompt so it does not cover the message box.
                winLoading.Close();
                System.Windows.MessageBox.Show("لطفا پیام ها را انتخاب نمایید");
            }
            // Reloads as many rows as the checked size button asks for and reapplies the search.
            if (topall.IsChecked.Value) AllMessage(); else LoadMessage(toptree.IsChecked.Value ? 300 : topFive.IsChecked.Value ? 500 : topOneH.IsChecked.Value ? 1000 : 100);
            // Runs the current filter again, because the reload has reset ItemsSource to the full
            // SendList.
            Search();
            }
            catch (Exception ex)
            {
                // Closes the connection if the failure happened while it was open, so later
                // operations can open it.
                con.Close();
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                winLoading.Close();
            }
        }

        /// <summary>
        /// Marks every row in the current view, so rows hidden by the filter keep their state.
        /// Items.Refresh redraws the list so the changed Del values appear on screen.
        /// </summary>
        private void chkCheck_Checked_1(object sender, RoutedEventArgs e)
        {
            if (lstEditMessage!=null&&lstEditMessage.ItemsSource!=null)
            {
            foreach (var item in lstEditMessage.ItemsSource )
            {
                if ((item as csSendMessageWizard).Del==false)
                {
                    (item as csSendMessageWizard).Del = true;
                }
            }
            lstEditMessage.Items.Refresh();
            }
        }

        /// <summary>
        /// The mirror of the check-all handler: it clears Del on the rows in the current view only,
        /// then redraws the list.
        /// </summary>
        private void chkCheck_Unchecked_1(object sender, RoutedEventArgs e)
        {
            if (lstEditMessage != null && lstEditMessage.ItemsSource != null)
            {
                foreach (var item in lstEditMessage.ItemsSource)
                {
                    if ((item as csSendMessageWizard).Del == true)
                    {
                        (item as csSendMessageWizard).Del = false;
                    }
                }
                lstEditMessage.Items.Refresh();
            }

        }

        /// <summary>
        /// Starts the help program from the Help folder under winLoginUserNamePass.Direct if the
        /// file exists there; otherwise it shows an error.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            if (System.IO.File.Exists(winLoginUserNamePass.Direct + "\\Help\\NotSendReport.exe"))
            {
                System.Diagnostics.Process.Start(winLoginUserNamePass.Direct + "\\Help\\NotSendReport.exe");
            }
            else
            {
                System.Windows.MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

        /// <summary>
        /// On hover the small help image is hidden and the large one shown; leaving the button
        /// reverses this.
        /// </summary>
        private void btnHelp_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Hidden;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;

        }

        private void btnHelp_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Sets PersianCulture on the UI thread when the control loads, the same culture the
        /// loaders set again after they finish.
        /// </summary>
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new PersianCulture();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new PersianCulture();
        }
    }
}
