/*
 * Adds or edits one CustomerM row. On load, the three lookup combo boxes are filled. In edit mode
 * the given csContact is then copied into the form. Save builds either an INSERT or an UPDATE with
 * the same positional parameters and runs it on the shared connection. The insert gets a trailing
 * DateSet, and the update gets the row id for its WHERE. The test "mode 1 or no customer means
 * insert" appears in load and save and must stay the same in every place. The lookup buttons open
 * winAddGroupPhone modally and then refill the combo boxes without losing the current selections.
 */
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
    /// Interaction logic for ucAddCustomer.xaml: adds (mode 1) or edits (any other mode) one
    /// row of the CustomerM table, with its AccountTypeM, RegionM and StepCreateM lookups.
    /// </summary>
    public partial class ucAddCustomer : UserControl
    {
        /// <summary>
        /// One connection per control, opened only for the length of each save.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        csContact customer;
        int mode;

        public ucAddCustomer(csContact _customer, int _mode)
        {
            customer = _customer;
            mode = _mode;
            InitializeComponent();
        }

        /// <summary>
        /// The rows of a lookup table (AccountTypeM, RegionM or StepCreateM): id in column 0, name
        /// in column 1, as winAddGroupPhone reads them.
        /// </summary>
        public static List<csGroup> LoadLookup(string table)
        {
            DataSet ds = new DataSet();
            // Columns are read by position, so the lookup table's first two columns must be the id
            // and the name.
            OleDbDataAdapter da = new OleDbDataAdapter("select * from  [" + table + "]", new OleDbConnection(winLoginUserNamePass.connection));
            da.Fill(ds, table);
            List<csGroup> lst = new List<csGroup>();
            int c = 0;
            foreach (DataRowView dt in ds.Tables[table].DefaultView)
            {
                // The second argument is a running row number starting at 1.
                lst.Add(new csGroup(Convert.ToInt32(dt.Row.ItemArray[0]), ++c, dt.Row.ItemArray[1].ToString(), null));
            }
            return lst;
        }

        private void FillLookups()
        {
            // The current selections are saved before the item sources are replaced and are set
            // again afterwards, so a refill after a lookup dialog keeps what the user chose.
            object type = cmbAccountType.SelectedValue, region = cmbRegion.SelectedValue, step = cmbStep.SelectedValue;
            cmbAccountType.ItemsSource = LoadLookup("AccountTypeM");
            cmbRegion.ItemsSource = LoadLookup("RegionM");
            cmbStep.ItemsSource = LoadLookup("StepCreateM");
            cmbAccountType.SelectedValue = type;
            cmbRegion.SelectedValue = region;
            cmbStep.SelectedValue = step;
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                FillLookups();
                // In insert mode the form stays blank apart from the filled lookups.
                if (mode == 1 || customer == null)
                    return;
                txtName.Text = customer.fullname;
                // If mahiat matches none of the three values, no radio button is checked, and a
                // later save then stores the company value.
                rdbMale.IsChecked = customer.mahiat == (int)en_mahiat.مرد;
                rdbFemale.IsChecked = customer.mahiat == (int)en_mahiat.زن;
                rdbCompany.IsChecked = customer.mahiat == (int)en_mahiat.شرکت;
                cmbAccountType.SelectedValue = customer.AccountTypeId;
                cmbRegion.SelectedValue = customer.RegionId;
                cmbStep.SelectedValue = customer.StepCreateId;
                // DateTime.MinValue is how LoadCustomers marks a NULL BirthDate, so it becomes an
                // empty picker here.
                dtpBirthDate.SelectedDateTime = customer.birthdate == DateTime.MinValue ? (DateTime?)null : customer.birthdate;
                txtMob.Text = customer.mob1;
                txtMob2.Text = customer.mob2;
                txtMob3.Text = customer.Mob3;
                txtTell.Text = customer.tell;
                txtFax.Text = customer.fax;
                txtPostalCode.Text = customer.postalcode;
                txtWeb.Text = customer.website;
                txtEmail.Text = customer.email;
                txtAdreess.Text = customer.address;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void txtName_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            // Save is enabled only while the name has non-blank text. Filling txtName in edit
            // mode, or clearing it after an insert, updates the button through this handler.
            btnSave.IsEnabled = txtName.Text.Trim() != "";
        }

        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand("", con);
                // Same insert-or-update test as in the Loaded handler.
                if (mode == 1 || customer == null)
                    cmd.CommandText = "Insert into [CustomerM] ([CustomerName],[AccountTypeId],[RegionId],[StepTypeId],[Mahiat],[WebSite],[Email],[Mob1],[Mob2],[Mob3],[Tell],[Fax],[BirthDate],[PostalCode],[Address],[DateSet]) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                else
                    cmd.CommandText = "UPDATE [CustomerM] SET [CustomerName]=?,[AccountTypeId]=?,[RegionId]=?,[StepTypeId]=?,[Mahiat]=?,[WebSite]=?,[Email]=?,[Mob1]=?,[Mob2]=?,[Mob3]=?,[Tell]=?,[Fax]=?,[BirthDate]=?,[PostalCode]=?,[Address]=? where [id]=?";
                // OleDb binds the ? placeholders by position: keep this order.
                cmd.Parameters.AddWithValue("@CustomerName", txtName.Text);
                // An empty combo box stores 0. LoadCustomers also reads a missing id as 0, and
                // that id then has no lookup name.
                cmd.Parameters.AddWithValue("@AccountTypeId", cmbAccountType.SelectedValue ?? 0);
                cmd.Parameters.AddWithValue("@RegionId", cmbRegion.SelectedValue ?? 0);
                cmd.Parameters.AddWithValue("@StepTypeId", cmbStep.SelectedValue ?? 0);
                // Male is written if its button is checked, otherwise female if checked, otherwise
                // company, including when none is checked.
                cmd.Parameters.AddWithValue("@Mahiat", rdbMale.IsChecked == true ? (int)en_mahiat.مرد : (rdbFemale.IsChecked == true ? (int)en_mahiat.زن : (int)en_mahiat.شرکت));
                cmd.Parameters.AddWithValue("@WebSite", txtWeb.Text);
                cmd.Parameters.AddWithValue("@Email", txtEmail.Text);
                cmd.Parameters.AddWithValue("@Mob1", txtMob.Text);
                cmd.Parameters.AddWithValue("@Mob2", txtMob2.Text);
                cmd.Parameters.AddWithValue("@Mob3", txtMob3.Text);
                cmd.Parameters.AddWithValue("@Tell", txtTell.Text);
                cmd.Parameters.AddWithValue("@Fax", txtFax.Text);
                // Typed as Date so that an empty picker stores NULL rather than an untyped DBNull.
                cmd.Parameters.Add("@BirthDate", OleDbType.Date).Value = (object)dtpBirthDate.SelectedDateTime ?? DBNull.Value;
                cmd.Parameters.AddWithValue("@PostalCode", txtPostalCode.Text);
                cmd.Parameters.AddWithValue("@Address", txtAdreess.Text);
                // The last parameter fills the final ? of whichever statement was chosen: DateSet
                // for the insert, or the row id for the update's WHERE.
                if (mode == 1 || customer == null)
                    cmd.Parameters.Add("@DateSet", OleDbType.Date).Value = DateTime.Now;
                else
                    cmd.Parameters.AddWithValue("@id", customer.id);
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                if (mode == 1 || customer == null)
                {
                    MessageBox.Show("مشتری ثبت شد");
                    // After an insert, only the text fields and the date are cleared, so gender
                    // and lookup choices carry over to the next customer. Clearing the name also
                    // disables Save.
                    txtName.Text = txtMob.Text = txtMob2.Text = txtMob3.Text = txtTell.Text = txtFax.Text = "";
                    txtPostalCode.Text = txtWeb.Text = txtEmail.Text = txtAdreess.Text = "";
                    dtpBirthDate.SelectedDateTime = null;
                }
                else
                {
                    MessageBox.Show("تغییرات اعمال شد");
                }
            }
            catch (Exception ex)
            {
                // Closing here keeps the shared connection closed after a failed command, so the
                // next Open does not meet an already open connection.
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void OpenLookup(int atf)
        {
            // winAddGroupPhone keeps the lookup tables: 2 AccountTypeM, 3 RegionM, 4 StepCreateM.
            winAddGroupPhone win = new winAddGroupPhone(atf);
            win.ShowDialog();
            try
            {
                // The lookup table may have been edited in the dialog, so the combo boxes are
                // refilled after it closes.
                FillLookups();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnAccountType_Click_1(object sender, RoutedEventArgs e)
        {
            OpenLookup(2);
        }

        private void btnRegion_Click_1(object sender, RoutedEventArgs e)
        {
            OpenLookup(3);
        }

        private void btnStep_Click_1(object sender, RoutedEventArgs e)
        {
            OpenLookup(4);
        }
    }
}
