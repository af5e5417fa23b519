/*
 * A WPF window that maintains one of four single-column lookup tables in an OLE DB database:
 * Group, AccountTypeM, RegionM or StepCreateM. The constructor argument chooses the table, and the
 * same choice is switched on for insert, listing and delete. Each row is loaded into csGroup items
 * with a running display number and bound to lstGroup. Deleting an item first removes the rows
 * that point to it in Contact or CustomerM, then removes the item itself. The single connection
 * field is opened before each write and closed again, and the catch blocks close it too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Telerik.Windows.Controls;
using System.Data.OleDb;
using System.Data;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winAddGroupPhone.xaml
    /// </summary>
    public partial class winAddGroupPhone : Window
    {
        
        /// <summary>
        /// _atf picks the table (1 Group, 2 AccountTypeM, 3 RegionM, 4 StepCreateM) and is kept for
        /// the window's lifetime.
        /// </summary>
        public winAddGroupPhone(int? _atf)
        {
            atf = _atf;
            InitializeComponent();
        }
        /// <summary>
        /// Field initializers run before the constructor body, so the connection string is read
        /// from winLoginUserNamePass.connection when the window is created. This one connection is
        /// reused by every handler below.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        List<csGroup> lstGroupName = new List<csGroup>();
        int? atf;

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand();
                // For an atf outside 1 to 4, CommandText stays unset, so ExecuteNonQuery throws
                // and the catch shows the error.
                switch (atf)
                {
                    case 1:
                        cmd.CommandText = "INSERT INTO [Group](FullName) Values (?) ";
                        break;
                    case 2:
                        cmd.CommandText = "INSERT INTO [AccountTypeM](Type) Values (?) ";
                        break;
                    case 3:
                        cmd.CommandText = "INSERT INTO [RegionM](RegionName) Values (?) ";
                        break;
                    case 4:
                        cmd.CommandText = "INSERT INTO [StepCreateM](StepName) Values (?) ";
                        break;
                }
                // OLE DB binds parameters by position, so this single value fills the one "?" in
                // whichever INSERT was chosen.
                cmd.Parameters.AddWithValue("?", txtGroupName.Text);
                
                cmd.Connection = this.con;
                con.Open();
                cmd.ExecuteNonQuery();
                MessageBox.Show("ثبت گروه با موفقیت انجام شد");
                // The connection is closed before reloading, so the adapter in FullListView finds
                // it closed and opens and closes it itself.
                con.Close();
                // Clearing the box raises TextChanged, which disables Save until new text is
                // typed.
                txtGroupName.Text = "";
                FullListView();
            }
            catch (Exception ex)
            {
                // This closes the connection if the failure came after Open, so the next Open does
                // not fail on an already open connection.
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void txtGroupName_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            // Only the empty string disables Save, so text made only of spaces can still be saved.
            if (txtGroupName.Text != "")
            {
                btnSave.IsEnabled = true;
            }
            else
            {
                btnSave.IsEnabled = false;
            }
        }

        private void lstGroup_Loaded_1(object sender, RoutedEventArgs e)
        {
            FullListView();
        }
        /// <summary>
        /// This rebuilds lstGroupName from every row of the chosen table and rebinds the list. It
        /// runs when the list loads and after each insert.
        /// </summary>
        private void FullListView()
        {
            try
            {
                
                switch (atf)
                {
                    case 1:
                        {
                            DataSet ds = new DataSet();
                            // Fill opens the closed connection for the query and closes it again,
                            // so this method never calls Open itself.
                            OleDbDataAdapter da = new OleDbDataAdapter("select * from  [Group]", con);
                            da.Fill(ds, "[Group]");
                            // c numbers the items 1, 2, 3 in read order. This number is for
                            // display only; the database id comes from column 0.
                            int c = 0;
                            lstGroupName.Clear();
                            foreach (var dt in ds.Tables["[Group]"].DefaultView)
                            {
                                // Each row must have the id in column 0 (convertible to int) and
                                // the name in column 1. For example, a row (7, "North") read third
                                // becomes csGroup(7, 3, "North").
                                lstGroupName.Add(new csGroup(Convert.ToInt32((dt as DataRowView).Row.ItemArray[0]), ++c, (dt as DataRowView).Row.ItemArray[1].ToString()));
                            }
                        }
                        break;
                    case 2:
                        {
                            DataSet ds = new DataSet();
                            OleDbDataAdapter da = new OleDbDataAdapter("select * from  [AccountTypeM]", con);
                            da.Fill(ds, "[AccountTypeM]");
                            int c = 0;
                            lstGroupName.Clear();
                            foreach (var dt in ds.Tables["[AccountTypeM]"].DefaultView)
                            {
                                lstGroupName.Add(new csGroup(Convert.ToInt32((dt as DataRowView).Row.ItemArray[0]), ++c,(dt as DataRowView).Row.ItemArray[1].ToString()));
                            }
                        }
                        break;
                    case 3:
                        {
                            DataSet ds = new DataSet();
                            OleDbDataAdapter da = new OleDbDataAdapter("select * from  [RegionM]", con);
                            da.Fill(ds, "[RegionM]");
                            int c = 0;
                            lstGroupName.Clear();
                            foreach (var dt in ds.Tables["[RegionM]"].DefaultView)
                            {
                                lstGroupName.Add(new csGroup(Convert.ToInt32((dt as DataRowView).Row.ItemArray[0]), ++c,(dt as DataRowView).Row.ItemArray[1].ToString()));
                            }
                        }
                        break;
                    case 4:
                        {
                            DataSet ds = new DataSet();
                            OleDbDataAdapter da = new OleDbDataAdapter("select * from  [StepCreateM]", con);
                            da.Fill(ds, "[StepCreateM]");
                            int c = 0;
                            lstGroupName.Clear();
                            foreach (var dt in ds.Tables["[StepCreateM]"].DefaultView)
                            {
                                lstGroupName.Add(new csGroup(Convert.ToInt32((dt as DataRowView).Row.ItemArray[0]), ++c,(dt as DataRowView).Row.ItemArray[1].ToString()));
                            }
                        }
                        break;
                }
                // List<T> sends no change notifications, so ItemsSource is set to null and back to
                // make the ListBox show the current contents.
                lstGroup.ItemsSource = null;
                lstGroup.ItemsSource = lstGroupName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"خطا");
            }
        }

        private void lstGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which also happens after ItemsSource
            // is reset. That disables Delete.
            if (lstGroup.SelectedIndex != -1)
            {
                
                btnDelete.IsEnabled = true;
            }
            else
            {
                btnDelete.IsEnabled = false;
            }
        }

        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstGroup.SelectedIndex != -1)
                {
                    // Delete goes ahead only if the user answers Yes to the warning that dependent
                    // records are removed too.
                    if (MessageBox.Show("در صورت حذف گروه زیر گروه ها نیز حذف می گردد \nآیا میخواهید گروه مورد نظر را حذف نمایید",
                        "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        switch (atf)
                        {
                            
                            case 1:
                                {
                                    // The id is an int formatted straight into the SQL. cmd1
                                    // removes the dependent Contact rows and cmd removes the Group
                                    // row.
                                    OleDbCommand cmd = new OleDbCommand(string.Format("delete from [Group] where id={0}", (lstGroup.SelectedItem as csGroup).id), con);
                                    OleDbCommand cmd1 = new OleDbCommand(string.Format("delete from [Contact] where GroupId={0}", (lstGroup.SelectedItem as csGroup).id), con);
                                    con.Open();
                                    // The dependent rows are deleted before the parent row, so no
                                    // remaining row still refers to the deleted id.
                                    cmd1.ExecuteNonQuery();
                                    cmd.ExecuteNonQuery();
                                }
                                break;

                            case 2:
                                {
                                    OleDbCommand cmd = new OleDbCommand(string.Format("delete from [AccountTypeM] where id={0}", (lstGroup.SelectedItem as csGroup).id), con);
                                    // Cases 2 to 4 follow the same pattern on CustomerM. They
                                    // match on AccountTypeId, RegionId or StepTypeId respectively.
                                    OleDbCommand cmd1 = new OleDbCommand(string.Format("delete from [CustomerM] where AccountTypeId={0}", (lstGroup.SelectedItem as csGroup).id), con);
                                    con.Open();
                                    cmd1.ExecuteNonQuery();
                                    cmd.ExecuteNonQuery();
                                }
                                break;
                            case 3:
                                {
                                    OleDbCommand cmd = new OleDbCommand(string.Format("delete from [RegionM] where id={0}", (lstGroup.SelectedItem as csGroup).id), con);
                                    OleDbCommand cmd1 = new OleDbCommand(string.Format("delete from [CustomerM] where RegionId={0}", (lstGroup.SelectedItem as csGroup).id), con);
                                    con.Open();
                                    cmd1.ExecuteNonQuery();
                                    cmd.ExecuteNonQuery();
                                }
                                break;
                            case 4:
                                {
                                    OleDbCommand cmd = new OleDbCommand(string.Format("delete from [StepCreateM] where id={0}", (lstGroup.SelectedItem as csGroup).id), con);
                                    OleDbCommand cmd1 = new OleDbCommand(string.Format("delete from [CustomerM] where StepTypeId={0}", (lstGroup.SelectedItem as csGroup).id), con);
                                    con.Open();
                                    cmd1.ExecuteNonQuery();
                                    cmd.ExecuteNonQuery();
                                }
                                break;
                        }
                        MessageBox.Show("گروه مورد نظر حذف گردید");
                        con.Close();
                        // The item is removed from the in-memory list without a reload, so the
                        // other items keep their numbers. Deleting number 2 of 3 leaves items
                        // numbered 1 and 3.
                        lstGroupName.Remove(lstGroup.SelectedItem as csGroup);
                        lstGroup.ItemsSource = null;
                        lstGroup.ItemsSource = lstGroupName;
                    }
                }
            }
            catch (Exception ex)
            {
                // This closes the connection if a delete failed after Open, so a later Save or
                // Delete can open it again.
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnSave_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Hovering swaps the small Save icon for the large one, and MouseLeave below swaps
            // them back. Delete and Cancel use the same pair of handlers.
            imgSmalSave.Visibility = Visibility.Hidden;
            imgLargeSave.Visibility = Visibility.Visible;
        }

        private void btnSave_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalSave.Visibility = Visibility.Visible;
            imgLargeSave.Visibility = Visibility.Hidden;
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

        private void stpbtnCancel_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalCancel.Visibility = Visibility.Hidden;
            imgLargeCancel.Visibility = Visibility.Visible;
        }

        private void stpbtnCancel_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalCancel.Visibility = Visibility.Visible;
            imgLargeCancel.Visibility = Visibility.Hidden;
        }

        private void Window_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove needs the left button to be down, which holds inside this handler. It lets
            // the user move the window by dragging anywhere on it.
            this.DragMove();
        }


    }
}
