/*
 * Lists every customer from LoadCustomers when the list loads. Edit opens the selected customer in
 * a new closable tab of tbcMain, and Delete removes the selected one after a Yes/No question.
 * LoadCustomers resolves lookup names in memory from three tables that are each read once per
 * call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucReportCustomer.xaml: lists the CustomerM table, opens a customer
    /// for editing in a new tab and deletes one.
    /// </summary>
    public partial class ucReportCustomer : UserControl
    {
        /// <summary>
        /// Shared by deletes, opened and closed around each command.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        /// <summary>
        /// The list bound to lstCustomer. Deletes remove items from it directly instead of
        /// reloading.
        /// </summary>
        List<csContact> customers = new List<csContact>();

        public ucReportCustomer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every CustomerM row as a csContact, with the names of its account type, region and
        /// building step taken from the lookup tables. Also used by ucSendTakSofal.
        /// </summary>
        public static List<csContact> LoadCustomers()
        {
            // Each lookup table is read once per call, so the names are matched in memory rather
            // than per row.
            List<csGroup> types = ucAddCustomer.LoadLookup("AccountTypeM");
            List<csGroup> regions = ucAddCustomer.LoadLookup("RegionM");
            List<csGroup> steps = ucAddCustomer.LoadLookup("StepCreateM");
            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter("select * from  [CustomerM]", new OleDbConnection(winLoginUserNamePass.connection));
            da.Fill(ds, "CustomerM");
            List<csContact> lst = new List<csContact>();
            // Row numbers start at 1 in table order.
            int c = 0;
            foreach (DataRow r in ds.Tables["CustomerM"].Rows)
            {
                // With "as int?", DBNull and any value that is not a boxed int become 0. A NULL
                // date becomes DateTime.MinValue, which ucAddCustomer shows as an empty picker.
                csContact cu = new csContact()
                {
                    id = Convert.ToInt32(r["id"]),
                    row = ++c,
                    fullname = r["CustomerName"].ToString(),
                    AccountTypeId = r["AccountTypeId"] as int? ?? 0,
                    RegionId = r["RegionId"] as int? ?? 0,
                    StepCreateId = r["StepTypeId"] as int? ?? 0,
                    mahiat = r["Mahiat"] as int? ?? 0,
                    website = r["WebSite"].ToString(),
                    email = r["Email"].ToString(),
                    mob1 = r["Mob1"].ToString(),
                    mob2 = r["Mob2"].ToString(),
                    Mob3 = r["Mob3"].ToString(),
                    tell = r["Tell"].ToString(),
                    fax = r["Fax"].ToString(),
                    birthdate = r["BirthDate"] as DateTime? ?? DateTime.MinValue,
                    postalcode = r["PostalCode"].ToString(),
                    address = r["Address"].ToString(),
                    DateSet = r["DateSet"] as DateTime? ?? DateTime.MinValue
                };
                // An id with no lookup row, such as 0, leaves the name null.
                cu.AccountType = types.Where(p => p.id == cu.AccountTypeId).Select(p => p.groupname).FirstOrDefault();
                cu.RegionName = regions.Where(p => p.id == cu.RegionId).Select(p => p.groupname).FirstOrDefault();
                cu.StepCreate = steps.Where(p => p.id == cu.StepCreateId).Select(p => p.groupname).FirstOrDefault();
                lst.Add(cu);
            }
            return lst;
        }

        private void lstCustomer_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                customers = LoadCustomers();
                // Setting the source to null first makes the list box re-read the same list
                // instance.
                lstCustomer.ItemsSource = null;
                lstCustomer.ItemsSource = customers;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void lstCustomer_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // Edit and Delete are enabled only while a row is selected.
            btnEdit.IsEnabled = btnDelete.IsEnabled = lstCustomer.SelectedIndex != -1;
        }

        private void btnEdit_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstCustomer.SelectedIndex != -1)
                {
                    TabItem tab = new TabItem();
                    // Any mode other than 1 puts ucAddCustomer into edit mode for this customer.
                    tab.Content = new ucAddCustomer(lstCustomer.SelectedItem as csContact, 2);
                    // The header control gets the tab control and the tab, and it carries the
                    // customer's name as the tab's title.
                    ucRemoveTabItem ucTab = new ucRemoveTabItem(tbcMain, tab);
                    ucTab.lblName.Text = (lstCustomer.SelectedItem as csContact).fullname;
                    tab.Header = ucTab;
                    tab.IsSelected = true;
                    tbcMain.Items.Add(tab);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstCustomer.SelectedIndex != -1)
                {
                    if (MessageBox.Show("مشتری مورد نظر حذف گردد", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        OleDbCommand cmd = new OleDbCommand("delete from [CustomerM] where [id]=?", con);
                        // Delete is by id, not by the displayed row number.
                        cmd.Parameters.AddWithValue("@id", (lstCustomer.SelectedItem as csContact).id);
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                        MessageBox.Show("مشتری حذف شد");
                        // Only the in-memory item is removed, so the row numbers are not
                        // renumbered. Deleting row 3 of 5 leaves rows 1, 2, 4 and 5.
                        customers.Remove(lstCustomer.SelectedItem as csContact);
                        lstCustomer.ItemsSource = null;
                        lstCustomer.ItemsSource = customers;
                    }
                }
            }
            catch (Exception ex)
            {
                // Keeps the shared connection closed after a failed delete.
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }
    }
}
