/*
 * Shows every contact in the Contact table with its group's name and narrows the list as the user
 * types in a search box. During loading, a loading window is shown, the group names are fetched
 * with a data reader, and each contact is matched to its group name by group id. The search box
 * holds a fixed hint text while it is empty. Filtering compares the trimmed input,
 * case-insensitively, with each contact's full name and group name, and an empty box or the hint
 * restores the full list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.OleDb;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucSearchSingleSendMessage.xaml
    /// </summary>
    public partial class ucSearchSingleSendMessage : UserControl
    {
        /// <summary>
        /// Full contact list; search results are new lists built from it, so it always keeps every
        /// contact.
        /// </summary>
        List<csContact> lstprivatetell = new List<csContact>();
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        public ucSearchSingleSendMessage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The loading window is closed in finally, so it goes away whether loading succeeds or
        /// fails.
        /// </summary>
        private void lstReport_Loaded_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += delegate(object a, RoutedEventArgs c) { winLoading.Show(); };
                winLoading.Show();
                DataSet ds = new DataSet();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  [Contact]", con);
                // Fill opens and closes the connection by itself, so the connection is closed
                // again before GetGroupPhoneContact opens it.
                da.Fill(ds, "[Contact]");
                // Row counter; i = i + 1 evaluates to the new value, so the first contact is
                // numbered 1, the second 2, and so on.
                int i = 0;
                lstprivatetell.Clear();

                List<csGroup> lst = GetGroupPhoneContact();


                foreach (var item in ds.Tables["[Contact]"].DefaultView)
                {
                    // Column 1 holds the group id, which is looked up in the group list to get the
                    // group's name.
                    int Groupid = Convert.ToInt32((item as DataRowView).Row.ItemArray[1]);
                    lstprivatetell.Add(new csContact(false,
                        Convert.ToInt32((item as DataRowView).Row.ItemArray[0]), i = i + 1,
                        Groupid,
                        lst.Where(p => p.id == Groupid).FirstOrDefault().groupname,
                        (item as DataRowView).Row.ItemArray[2].ToString(),
                        Convert.ToInt32((item as DataRowView).Row.ItemArray[3]),
                        (item as DataRowView).Row.ItemArray[4].ToString(),
                        (item as DataRowView).Row.ItemArray[5].ToString(),
                        (item as DataRowView).Row.ItemArray[6].ToString(),
                        (item as DataRowView).Row.ItemArray[7].ToString(),
                        (item as DataRowView).Row.ItemArray[8].ToString(),
                        (item as DataRowView).Row.ItemArray[9].ToString(),
                       Convert.ToDateTime((item as DataRowView).Row.ItemArray[10]),
                        (item as DataRowView).Row.ItemArray[11].ToString(),
                        (item as DataRowView).Row.ItemArray[12].ToString()
                        ));
                }
                lstReport.ItemsSource = null;
                lstReport.ItemsSource = lstprivatetell;

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "خطا");
            }
            finally
            {
                winLoading.Close();
            }
        }

        /// <summary>
        /// Any failure closes the connection and is passed on to the caller, which shows it.
        /// </summary>
        private List<csGroup> GetGroupPhoneContact()
        {
            try
            {
                List<csGroup> lst = new List<csGroup>();
                OleDbCommand cmd = new OleDbCommand("select * from [Group] ", con);
                con.Open();

                OleDbDataReader dr = cmd.ExecuteReader();
                // Unlike the contact load, this reads columns by name: id and FullName.
                while (dr.Read())
                {
                    csGroup csgroup = new csGroup();
                    csgroup.id = int.Parse(dr["id"].ToString());
                    csgroup.groupname = dr["FullName"].ToString();
                    lst.Add(csgroup);
                }
                dr.Close();
                con.Close();

                return lst;
            }
            catch (Exception)
            {
                con.Close();
                throw;
            }
        }


        /// <summary>
        /// Clears the hint text when the box takes focus, so the user starts typing into an empty
        /// box.
        /// </summary>
        private void txtSearch_GotFocus_1(object sender, RoutedEventArgs e)
        {
            if (txtSearch.Text == "جستجو بر اساس نام دفتر تلفن اختصاصی")
            {
                txtSearch.Text = "";
            }
        }

        /// <summary>
        /// Puts the hint back when the box loses focus while empty.
        /// </summary>
        private void txtSearch_LostFocus_1(object sender, RoutedEventArgs e)
        {
            if (txtSearch.Text == "")
            {
                txtSearch.Text = "جستجو بر اساس نام دفتر تلفن اختصاصی";
            }
        }

        private void txtSearch_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Example: typing " Ali " is trimmed and lower-cased to "ali", which matches a
                // contact named "Ali Reza" or any contact whose group name contains "ali".
                if (txtSearch.Text.Trim() != "" && txtSearch.Text.Trim() != "جستجو بر اساس نام دفتر تلفن اختصاصی")
                {
                    lstReport.ItemsSource = null;
                    lstReport.ItemsSource = lstprivatetell.AsQueryable().Where(q => q.fullname.ToLower().Contains(txtSearch.Text.Trim().ToLower()) ||
                        q.GroupName.ToLower().Contains(txtSearch.Text.Trim().ToLower())).ToList();

                }

                // An empty box or the hint text shows the whole list again; the null check covers
                // the event firing before lstReport is assigned.
                if (txtSearch.Text.Trim() == "" || txtSearch.Text.Trim() == "جستجو بر اساس نام دفتر تلفن اختصاصی")
                {
                    if (lstReport != null)
                    {
                        lstReport.ItemsSource = null;
                        lstReport.ItemsSource = lstprivatetell;

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {

        }
    }
}
