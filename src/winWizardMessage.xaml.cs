using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Builds the send list from a message (typed or taken from a saved frame) and one group of
    /// receivers: a phone-book group, a ready group (ids 0-9 in MainWindow.Create_Message's order)
    /// or an Asan group. The list is MainWindow.lstWizard itself, handed back as lstWizardWindow;
    /// it stays null when the window is closed without building.
    /// </summary>
    public partial class winWizardMessage : Window
    {
        public List<csWizardMessage> lstWizardWindow = null;
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);

        /// <summary>
        /// path is the Asan data path shown in the main window; the ready groups read it from
        /// Settings.AsanPath themselves.
        /// </summary>
        public winWizardMessage(string path)
        {
            InitializeComponent();
        }

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Columns are read by position, as the frame, group and Asan group screens do.
                DataSet ds = new DataSet();
                new OleDbDataAdapter("select * from  MessageFrame", con).Fill(ds, "MessageFrame");
                new OleDbDataAdapter("select * from  [Group]", con).Fill(ds, "[Group]");
                new OleDbDataAdapter("select * from  AsanGroupPath", con).Fill(ds, "AsanGroupPath");
                List<csMessage> lstFrame = new List<csMessage>();
                List<csGroup> lstGroup = new List<csGroup>();
                List<csAsanPathGroup> lstAsanGroup = new List<csAsanPathGroup>();
                int c = 0;
                foreach (DataRowView dr in ds.Tables["MessageFrame"].DefaultView)
                    lstFrame.Add(new csMessage(++c, dr.Row.ItemArray[1].ToString(), dr.Row.ItemArray[2].ToString(), Convert.ToDateTime(dr.Row.ItemArray[3]), Convert.ToInt32(dr.Row.ItemArray[0])));
                c = 0;
                foreach (DataRowView dr in ds.Tables["[Group]"].DefaultView)
                    lstGroup.Add(new csGroup(Convert.ToInt32(dr.Row.ItemArray[0]), ++c, dr.Row.ItemArray[1].ToString()));
                foreach (DataRowView dr in ds.Tables["AsanGroupPath"].DefaultView)
                    lstAsanGroup.Add(new csAsanPathGroup(dr.Row.ItemArray[1].ToString(), dr.Row.ItemArray[2].ToString()));
                cmbFrame.ItemsSource = lstFrame;
                cmbGroup.ItemsSource = lstGroup;
                cmbAsanGroup.ItemsSource = lstAsanGroup;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void cmbFrame_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            if (cmbFrame.SelectedItem != null)
                txtMessage.Text = (cmbFrame.SelectedItem as csMessage).message;
        }

        private void btnCreate_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                int GroupIdPrivateTell = -1, ReadyGroupId = -1;
                string AsanGroupName = "";
                List<string> ProductCode = null;
                DateTime? StartDate = null, EndDate = null;
                bool DayAndYesterDay = true;
                string TimeSend = "";
                if (txtMessage.Text.Trim() == "")
                {
                    MessageBox.Show("متن پیام را وارد نمایید", "اخطار");
                    return;
                }
                if (rdbPhoneBook.IsChecked.Value && cmbGroup.SelectedItem != null)
                {
                    GroupIdPrivateTell = (cmbGroup.SelectedItem as csGroup).id;
                }
                else if (rdbReadyGroup.IsChecked.Value && cmbReadyGroup.SelectedIndex != -1)
                {
                    ReadyGroupId = cmbReadyGroup.SelectedIndex;
                    // Product buyers are picked in winProductList; cheques in collection, received
                    // cheques, birthdays and assigned documents need winBirthDate's dates (cash
                    // asks for its own inside Create_Message).
                    if (ReadyGroupId == 7)
                    {
                        new winProductList().ShowDialog();
                        ProductCode = winProductList.ProductCode;
                    }
                    if (ReadyGroupId == 3 || ReadyGroupId == 4 || ReadyGroupId == 8 || ReadyGroupId == 9)
                    {
                        // The birthday list also asks how the greeting is written.
                        (ReadyGroupId == 8 ? new winBirthDate(true) : new winBirthDate()).ShowDialog();
                        StartDate = winBirthDate.StartDate;
                        EndDate = winBirthDate.EndDate;
                        DayAndYesterDay = winBirthDate.DayAndYesterDay;
                        TimeSend = winBirthDate.TimeSend;
                    }
                }
                else if (rdbAsanGroup.IsChecked.Value && cmbAsanGroup.SelectedItem != null)
                {
                    AsanGroupName = (cmbAsanGroup.SelectedItem as csAsanPathGroup).Name;
                }
                else
                {
                    MessageBox.Show("گروه دریافت کنندگان را انتخاب نمایید", "اخطار");
                    return;
                }
                MainWindow.Create_Message(txtMessage.Text, GroupIdPrivateTell, ReadyGroupId, ProductCode, StartDate, EndDate, DayAndYesterDay, TimeSend, AsanGroupName);
                lstWizardWindow = MainWindow.lstWizard;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
