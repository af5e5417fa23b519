/*
 * Lists every poll stored in the Poll table and lets the user delete one or open one in a new
 * closable tab. When the control loads, each row is copied into csReportPoll objects that back the
 * list box. The Chart flag picks the tab's content: a chart view, or the poll view. Loading and
 * deleting share one OleDb connection. The delete removes the database row first and then the
 * matching in-memory item, so the list changes without a reload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data.OleDb;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucReportPoll.xaml
    /// </summary>
    public partial class ucReportPoll : UserControl
    {
        /// <summary>
        /// One connection for the whole control; the data adapter opens and closes it by itself,
        /// while the delete handler opens and closes it explicitly.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        /// <summary>
        /// In-memory copy of the Poll rows; it is the list box's ItemsSource, and the delete
        /// handler removes items from it.
        /// </summary>
        List<csReportPoll> ReportPoll = new List<csReportPoll>();
        /// <summary>
        /// True opens the chart view on double-click, false opens the poll view.
        /// </summary>
        bool Chart;
        /// <summary>
        /// Used when polls are to be opened in the poll view rather than as charts.
        /// </summary>
        public ucReportPoll()
        {
            InitializeComponent();
            Chart = false;
        }

        public ucReportPoll(bool _Chart)
        {
            InitializeComponent();
            this.Chart = true;
        }

        /// <summary>
        /// Runs when the list box loads: it reads the whole Poll table into a DataSet and rebuilds
        /// ReportPoll from it, clearing the list first so a second Loaded event does not duplicate
        /// rows.
        /// </summary>
        private void lstEditMessage_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  Poll", con);
                da.Fill(ds, "Poll");
                ReportPoll.Clear();
                foreach (var item in ds.Tables["Poll"].DefaultView)
                {
                    // Columns are read by position, so this depends on the Poll table's column
                    // order; positions 4 and 10 must convert to dates and 1, 5, 6 and 8 to
                    // booleans, or the whole load stops in the catch.
                    ReportPoll.Add(new csReportPoll(Convert.ToInt32((item as DataRowView).Row.ItemArray[0]),
                        Convert.ToBoolean((item as DataRowView).Row.ItemArray[1]),
                        (item as DataRowView).Row.ItemArray[2].ToString(),
                        (item as DataRowView).Row.ItemArray[3].ToString(),
                        Convert.ToDateTime((item as DataRowView).Row.ItemArray[4]),
                        Convert.ToBoolean((item as DataRowView).Row.ItemArray[5]),
                      Convert.ToBoolean((item as DataRowView).Row.ItemArray[6]),
                      (item as DataRowView).Row.ItemArray[7].ToString(),
                      Convert.ToBoolean((item as DataRowView).Row.ItemArray[8]),
                      (item as DataRowView).Row.ItemArray[9].ToString(),
                      Convert.ToDateTime((item as DataRowView).Row.ItemArray[10])
                        ));
                }
                // A plain List raises no change events, so the source is cleared and set again to
                // make the list box re-read it.
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = ReportPoll;
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is appended after the fixed error
                // code.
                MessageBox.Show("خطای شماره 101002007" + ex, "خطا");
            }
        }

        private void lstEditMessage_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (lstEditMessage.SelectedIndex != -1)
                {
                    // Both branches build the tab the same way; only the hosted control differs.
                    if (Chart)
                    {
                        ucChartReportPoll ucChart = new ucChartReportPoll(lstEditMessage.SelectedItem as csReportPoll);
                        #region add tabitem
                        TabItem t1 = new TabItem();
                        t1.Content = ucChart;
                        // The header control gets the tab control and the tab, which lets it take
                        // its own tab away.
                        ucRemoveTabItem ucTab = new ucRemoveTabItem(tbcMain, t1);
                        ucTab.lblName.Text = (lstEditMessage.SelectedItem as csReportPoll).PollName;
                        t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        t1.Header = ucTab;
                        // Marked selected before it is added, so the new tab opens as the active
                        // one.
                        t1.IsSelected = true;
                        tbcMain.Items.Add(t1);
                        #endregion
                    }
                    else
                    {
                        ucPoll ucPoll = new ucPoll(lstEditMessage.SelectedItem as csReportPoll);
                        #region add tabitem
                        TabItem t1 = new TabItem();
                        t1.Content = ucPoll;
                        ucRemoveTabItem ucTab = new ucRemoveTabItem(tbcMain, t1);
                        ucTab.lblName.Text = (lstEditMessage.SelectedItem as csReportPoll).PollName;
                        t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        t1.Header = ucTab;
                        t1.IsSelected = true;
                        tbcMain.Items.Add(t1);
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void lstEditMessage_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // Delete is enabled only while a poll is selected.
            btnDelete.IsEnabled = lstEditMessage.SelectedIndex != -1;
        }

        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing is deleted unless the user answers Yes.
                if (MessageBox.Show("آیا میخواهید نظر سنجی مورد نظر را حذف نمایید", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // OleDb binds ? placeholders by position, so the parameter name here is only a
                    // label.
                    OleDbCommand com1 = new OleDbCommand("delete from Poll where id=?", con);
                    com1.Parameters.AddWithValue("id", (lstEditMessage.SelectedItem as csReportPoll).Id);
                    con.Open();
                    com1.ExecuteNonQuery();
                    MessageBox.Show("نظر سنجی مورد نظر حذف گردید");
                    con.Close();
                    // After the row is deleted, the same selected object is removed locally, and
                    // the list is refreshed the same way as after loading.
                    ReportPoll.Remove(lstEditMessage.SelectedItem as csReportPoll);
                    lstEditMessage.ItemsSource = null;
                    lstEditMessage.ItemsSource = ReportPoll;
                }
            }
            catch (Exception ex)
            {
                // Closes the connection whether the failure came from Open or from the command.
                con.Close();
                MessageBox.Show("خطای شماره 101001012" + ex, "خطا");
            }
        }
    }
}
