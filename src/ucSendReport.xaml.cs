/*
 * Shows the successfully sent messages stored in the AllMesageSend table in a grid and lets the
 * user filter, select, delete and resend them. LoadMessage and AllMessage read rows with
 * Resault=true, newest id first, into SendList, and the grid is bound to that list until a search
 * assigns a filtered copy. The row-count radio buttons decide how many rows are read, and after a
 * delete the grid is reloaded using whichever of them is checked. Selection is kept in each row's
 * isSelect flag, which the select-all check box and the select column header toggle. Delete and
 * resend both read that flag from the grid's current source.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Win32;
using System.IO;
using ClosedXML.Excel;
using System.Data;
using System.Data.OleDb;
using System.Dynamic;
using System.Collections.Generic;
using Telerik.Windows.Controls;
using DevExpress.Xpf.Grid;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucSendReport.xaml
    /// </summary>
    public partial class ucSendReport : UserControl
    {
        List<csSendMessageWizard> ReportList = new List<csSendMessageWizard>();
        /// <summary>
        /// Backing list for the grid. LoadMessage and AllMessage clear and refill it, delete
        /// removes entries from it, and the search filter builds its results from it.
        /// </summary>
        List<csSendMessageWizard> SendList = new List<csSendMessageWizard>();
        /// <summary>
        /// One connection shared by the delete loop and both loaders. It must be closed before
        /// another Open call, because opening an already open OleDbConnection throws.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);
        bool flag = true;

        public ucSendReport()
        {
            InitializeComponent();


            // Persian is the control's normal culture. The loaders switch to en-US only while
            // converting rows, then set Persian again in their finally blocks.
            System.Threading.Thread.CurrentThread.CurrentCulture = new SendMessageProject.Classes.PersianCulture();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new SendMessageProject.Classes.PersianCulture();

        }

        private void lstEditMessage_Loaded_1(object sender, RoutedEventArgs e)
        {
            // The grid starts out showing the newest 100 sent messages.
            LoadMessage(100);
        }

        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
           
            winLoad winLoading = new winLoad();

            try
            {
              

                // Selected rows are taken from the grid's current source, so rows hidden by the
                // search filter are kept.
                List<csSendMessageWizard> lst = (lstEditMessage.ItemsSource as List<csSendMessageWizard>).Where(p => p.isSelect == true).ToList();

                // When no row is selected, nothing happens and no confirmation prompt appears.
                if (lst.Count > 0)
                {
                    if (MessageBox.Show("آیا مایل به حذف پیام ها هستید", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {

                        winLoading.Loaded += (a, c) =>
                        {
                            winLoading.Show();
                        };
                        // The loading window stays up while the deletes and the reload run. It is
                        // closed after the reload and again in finally, so it also closes when an
                        // error occurs.
                        winLoading.Show();

                        OleDbCommand Deletecmd = new OleDbCommand();
                        Deletecmd.Connection = con;
                        con.Open();
                        foreach (csSendMessageWizard item in lst)
                        {
                            // OleDb binds parameters to each ? by position, so the name @id is
                            // only a label. Clearing the parameters keeps exactly one value per
                            // execution.
                            Deletecmd.CommandText = "delete from AllMesageSend where id=?";
                            Deletecmd.Parameters.Clear();
                            Deletecmd.Parameters.AddWithValue("@id", item.id);

                            Deletecmd.ExecuteNonQuery();
                            // Removing the item keeps SendList in step with the table even when no
                            // reload option is checked below.
                            SendList.Remove(item);
                        }

                        con.Close();
                        lstEditMessage.ItemsSource = null;

                        // Reloads with the same row count as the checked option. If none is
                        // checked, the grid is left with no source after the line above.
                        if (topone.IsChecked.Value)
                            LoadMessage(100);
                        else if (toptree.IsChecked.Value)
                            LoadMessage(300);
                        else if (topFive.IsChecked.Value)
                            LoadMessage(500);
                        else if (topOneH.IsChecked.Value)
                            LoadMessage(1000);
                        else if (topall.IsChecked.Value)
                            AllMessage();
                        winLoading.Close();

                        MessageBox.Show("حذف انجام شد");
                    }
                }
               
            }
            catch (Exception ex)
            {
                // Closes the shared connection so a later delete can open it again without
                // throwing.
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                winLoading.Close();
            }
        }

        private void txtSearchShowMessage_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // TextChanged can fire while the XAML is still loading, before the grid field is
                // set, so the grid is checked for null first.
                if (lstEditMessage != null)
                {
                    // The placeholder text means no search is active, so the full SendList is
                    // shown.
                    if (txtSearchShowMessage.Text.Trim() != "نام دریافت کننده-شماره دریافت کننده")
                    {
                        lstEditMessage.ItemsSource = null;
                        // Matching ignores case and surrounding spaces and checks both the name
                        // and the number. For example, " ALI " matches a name "Ali Reza", and an
                        // empty box matches every row. A row with a null name or number throws,
                        // and the catch shows the error.
                        lstEditMessage.ItemsSource = SendList.Where(p => (p.ReciveName.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower()) || p.ReciveNumber.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower()))).ToList();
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

        private void txtSearchShowMessage_GotFocus_1(object sender, RoutedEventArgs e)
        {
            // Clears the placeholder when the box gets focus so the user types into an empty box.
            if (txtSearchShowMessage.Text == "نام دریافت کننده-شماره دریافت کننده")
            {
                txtSearchShowMessage.Text = "";
            }
        }

        private void txtSearchShowMessage_LostFocus_1(object sender, RoutedEventArgs e)
        {
            // Puts the placeholder back when the box is left empty. That text is what the
            // TextChanged handler treats as "no filter".
            if (txtSearchShowMessage.Text == "")
            {
                txtSearchShowMessage.Text = "نام دریافت کننده-شماره دریافت کننده";
            }
        }

        private void lstEditMessage_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {

        }

        private void btnDelete_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalDelete.Visibility = Visibility.Hidden;
            imgLargeDelete.Visibility = Visibility.Visible;
        }

        private void btnDelete_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalDelete.Visibility = Visibility.Visible;
            imgLargeDelete.Visibility = Visibility.Hidden;
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
          
        }

        private void topone_Checked_1(object sender, RoutedEventArgs e)
        {
            // This option can be checked during XAML loading before the grid exists, so the load
            // is skipped until the grid is there.
            if (lstEditMessage != null)
            {
                LoadMessage(100);
            }
        }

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

                // Rows are converted under en-US and the Persian culture is put back in finally.
                // Convert.ToDateTime and Convert.ToBoolean read values using the current thread
                // culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

                DataSet ds = new DataSet();
                // Top is formatted straight into the SQL text, and the callers pass only 100, 300,
                // 500 or 1000. Fill opens the closed connection itself and closes it again
                // afterwards.
                OleDbDataAdapter oleAdapter = new OleDbDataAdapter(string.Format("select top {0} * from AllMesageSend  where Resault=true order by id desc",Top),con);
                oleAdapter.Fill(ds, "AllMesageSend");
                // Rows are numbered from 1 in query order, so Row 1 is the message with the
                // highest id.
                int i = 0;
                SendList.Clear();
                foreach (var data in ds.Tables["AllMesageSend"].DefaultView)
                {
                    // Columns are mapped by position in ItemArray, so a change in the table's
                    // column order shifts every value. Column 14 is passed ahead of columns 10 to
                    // 13, and column 7 is converted to bool from its string form.
                    SendList.Add(new csSendMessageWizard(Convert.ToInt32((data as DataRowView).Row.ItemArray[0]), ++i, (data as DataRowView).Row.ItemArray[1].ToString(), (data as DataRowView).Row.ItemArray[2].ToString(), (data as DataRowView).Row.ItemArray[3].ToString(), (data as DataRowView).Row.ItemArray[4].ToString(), (data as DataRowView).Row.ItemArray[5].ToString(),
                        Convert.ToDateTime((data as DataRowView).Row.ItemArray[6]), Convert.ToBoolean((data as DataRowView).Row.ItemArray[7].ToString()), (data as DataRowView).Row.ItemArray[8].ToString(),
                        false, (data as DataRowView).Row.ItemArray[9].ToString(), "", "", "", (data as DataRowView).Row.ItemArray[14].ToString(),
                          Convert.ToBoolean((data as DataRowView).Row.ItemArray[10]), (data as DataRowView).Row.ItemArray[11].ToString(), Convert.ToBoolean((data as DataRowView).Row.ItemArray[12]), (data as DataRowView).Row.ItemArray[13].ToString(), Convert.ToBoolean((data as DataRowView).Row.ItemArray[15])));


                }
                // Setting the source to null first makes the grid rebind even though SendList is
                // the same list instance as before.
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = SendList;

            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                // Runs on both success and failure, so the en-US culture never outlives the
                // conversion.
                System.Threading.Thread.CurrentThread.CurrentCulture = new SendMessageProject.Classes.PersianCulture();
                System.Threading.Thread.CurrentThread.CurrentUICulture = new SendMessageProject.Classes.PersianCulture();
                winLoading.Close();
            }
        }
        private void toptree_Checked_1(object sender, RoutedEventArgs e)
        {
            LoadMessage(300);
        }

        private void topFive_Checked_1(object sender, RoutedEventArgs e)
        {
            LoadMessage(500);
        }

        private void topOneH_Checked_1(object sender, RoutedEventArgs e)
        {
            LoadMessage(1000);
        }

        private void topall_Checked_1(object sender, RoutedEventArgs e)
        {
            AllMessage();
        }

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

           
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

                DataSet ds = new DataSet();
                // Same query and mapping as LoadMessage but with no TOP clause, so every sent
                // message is read.
                OleDbDataAdapter oleAdapter = new OleDbDataAdapter("select * from AllMesageSend where Resault=true order by id desc", con);
                oleAdapter.Fill(ds, "AllMesageSend");
                int i = 0;
                SendList.Clear();
                foreach (var data in ds.Tables["AllMesageSend"].DefaultView)
                {
                    SendList.Add(new csSendMessageWizard(Convert.ToInt32((data as DataRowView).Row.ItemArray[0]),++i, (data as DataRowView).Row.ItemArray[1].ToString(), (data as DataRowView).Row.ItemArray[2].ToString(), (data as DataRowView).Row.ItemArray[3].ToString(), (data as DataRowView).Row.ItemArray[4].ToString(), (data as DataRowView).Row.ItemArray[5].ToString(),
                        Convert.ToDateTime((data as DataRowView).Row.ItemArray[6]), Convert.ToBoolean((data as DataRowView).Row.ItemArray[7].ToString()), (data as DataRowView).Row.ItemArray[8].ToString(),
                        false, (data as DataRowView).Row.ItemArray[9].ToString(), "", "", "", (data as DataRowView).Row.ItemArray[14].ToString(),
                          Convert.ToBoolean((data as DataRowView).Row.ItemArray[10]), (data as DataRowView).Row.ItemArray[11].ToString(), Convert.ToBoolean((data as DataRowView).Row.ItemArray[12]), (data as DataRowView).Row.ItemArray[13].ToString(),Convert.ToBoolean((data as DataRowView).Row.ItemArray[15])));
              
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
                System.Threading.Thread.CurrentThread.CurrentCulture = new SendMessageProject.Classes.PersianCulture();
                System.Threading.Thread.CurrentThread.CurrentUICulture = new SendMessageProject.Classes.PersianCulture();
                winLoading.Close();
            }
        }

        private void chkCheck_Checked_1(object sender, RoutedEventArgs e)
        {
            if (lstEditMessage != null && lstEditMessage.ItemsSource != null)
            {
                // Acts on the grid's current source, so while a search is active only the rows
                // shown by the filter are selected.
                foreach (var item in lstEditMessage.ItemsSource as List<csSendMessageWizard>)
                {
                    if (item.isSelect == false)
                        item.isSelect = true;
                }
                // RefreshData makes the grid show the isSelect values changed in the loop above.
                lstEditMessage.RefreshData();
            }
        }

        private void chkCheck_Unchecked_1(object sender, RoutedEventArgs e)
        {
            if (lstEditMessage != null && lstEditMessage.ItemsSource != null)
            {
                foreach (var item in lstEditMessage.ItemsSource as List<csSendMessageWizard>)
                {
                    // Like the check handler, this clears only the rows in the grid's current
                    // source.
                    if (item.isSelect == true)
                        item.isSelect = false;
                }
                lstEditMessage.RefreshData();
            }
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            // The help video is expected under the Help folder of winLoginUserNamePass.Direct. If
            // it is missing, an error message is shown instead of the dialog.
            if (File.Exists(winLoginUserNamePass.Direct + "\\Help\\SendReport.exe"))
            {
                Help _help = new Help("فیلم آموزشی گزارشات پیام های ارسالی", "SendReport.exe");
                _help.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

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

        private void TableView_ColumnHeaderClick(object sender, ColumnHeaderClickEventArgs e)
        {
            if (e.Column == colSelect)
            {
                foreach (var item in lstEditMessage.ItemsSource as List<csSendMessageWizard>)
                {
                    // Each row is inverted on its own. For example, with rows A selected and B
                    // not, one click leaves B selected and A not, rather than selecting
                    // everything.
                    item.isSelect = !item.isSelect;
                }
                lstEditMessage.RefreshData();
                // Marking the event handled stops the grid from also treating the click as a
                // normal header click.
                e.Handled = true;
            }
        }

        private void btnResend_Click(object sender, RoutedEventArgs e)
        {
            // The selection is read from the grid's current source, not from SendList. While a
            // search filter is active, only selected rows that match the filter are resent, as
            // with delete.
            List<csSendMessageWizard> list = (lstEditMessage.ItemsSource as List<csSendMessageWizard>);
            // Each selected row is mapped to a csWizardMessage with DateSar fixed to null and
            // BirthDate fixed to "0". If nothing is selected, the list is empty but the dialog
            // still opens.
            List<csWizardMessage> lstSelect = list.Where(l => l.isSelect).Select(l => new csWizardMessage()
            {
                MessageText = l.Message,
                Mob = l.ReciveNumber,
                Mob2 = l.Mob1,
                Row = l.Row,
                DateSar = null,
                BirthDate = "0",
                Name = l.ReciveName,
                Id = l.id,
                Tell = l.Tell
            }).ToList();
            winDelayMessage _win = new winDelayMessage(lstSelect);
            // The dialog is modal, so this handler returns only after the user closes it.
            _win.ShowDialog();

        }
    }
}
