/*
 * Lists the private phone book for editing. On load every Contact row is read, paired with its
 * group name from the Group table, numbered from 1 and bound to lstReport. Typing in the search
 * box filters that in-memory list, and double-clicking a row opens the contact in a new tab of
 * tbcMain. The delete button, enabled only while a row is selected, removes the contact from the
 * database and from the list. lstprivatetell is the shared list that loading fills, searching
 * filters and deleting shrinks, so search and delete work on whatever the last load produced.
 */
namespace SendMessageProject
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System;
    using System.Windows.Input;
    using System.Data;
    using System.Data.OleDb;
    using SendMessageProject.Classes;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;
    using Telerik.Windows.Controls;
    using System.Linq;

    public partial class ucEditPhoneBook : UserControl, IComponentConnector
    {
        #region "Property and variable"
        public List<csMessage> lstMessage = new List<csMessage>();
        /// <summary>
        /// Set by the owner after construction; it is handed to each contact tab opened by
        /// double-click.
        /// </summary>
        public RadTreeView radtreeviewGroupTell { get; set; }
        /// <summary>
        /// Used by the load through the data adapter, and replaced with a new connection on each
        /// delete.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        /// <summary>
        /// Full, unfiltered contact list from the last load; search results are drawn from it and
        /// deletes remove from it.
        /// </summary>
        List<csContact> lstprivatetell = new List<csContact>();
        List<csContact> ReportList = new List<csContact>();
        /// <summary>
        /// Passed on to the ucRemoveTabItem header of each opened contact tab.
        /// </summary>
        RadPanelBarItem radpanelbaritemDate;
        RadTreeView radpanelbaritemGroupListPhoneBook;
        bool flag = true;
        #endregion
        public ucEditPhoneBook(RadPanelBarItem _radpanelbaritemDate)
        {
            radpanelbaritemDate = _radpanelbaritemDate;
            InitializeComponent();
        }
        public ucEditPhoneBook()
        {
            InitializeComponent();
        }
        #region function
        /// <summary>
        /// Leaving an empty search box puts the placeholder text back; TextChanged then sees the
        /// placeholder and shows the full list.
        /// </summary>
        private void txtSearch_LostFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtSearch.Text == "")
                {
                    txtSearch.Text = "جستجو در دفتر تلفن اختصاصی نام-نام گروه-تلفن ها";
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show("خطای شماره 101003010" + ex.ToString(), "خطا");
            }
        }

        private void txtSearch_GotFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtSearch.Text == "جستجو در دفتر تلفن اختصاصی نام-نام گروه-تلفن ها")
                    txtSearch.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003011" + ex.ToString(), "خطا");
            }
        }

        /// <summary>
        /// Runs when the list control loads: it fetches all groups first, then builds one csContact
        /// per Contact row.
        /// </summary>
        private void lstReport_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Switches the thread to en-US culture before the row values are converted.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                DataSet Ds = new DataSet();
                OleDbDataAdapter dasource = new OleDbDataAdapter("select * from  [Contact]", con);
                // Fill opens the closed connection itself and closes it again, so no explicit Open
                // is needed here.
                dasource.Fill(Ds, "[Contact]");
                int Counter = 0;
                lstprivatetell.Clear();
                List<csGroup> lstgroup = GetGroupPhoneContact();
                foreach (DataRowView td in Ds.Tables["[Contact]"].DefaultView)
                {
                    // Columns are read by position: 0 is the contact id and 1 the group id, and
                    // columns 2 to 12 are passed in order to csContact.
                    int Groupid = Convert.ToInt32(td.Row.ItemArray[1]);
                    // Counter is incremented inside the call, so rows are numbered 1, 2, 3 in
                    // table order. A row whose group id matches no group makes FirstOrDefault
                    // return null, which throws and sends the whole load to the catch.
                    lstprivatetell.Add(new csContact(false, Convert.ToInt32(td.Row.ItemArray[0]), Counter = Counter + 1, Groupid,
                        lstgroup.Where(p => p.id == Groupid).FirstOrDefault().groupname, td.Row.ItemArray[2].ToString(), Convert.ToInt32(td.Row.ItemArray[3])
                        , td.Row.ItemArray[4].ToString(), td.Row.ItemArray[5].ToString(), td.Row.ItemArray[6].ToString(), td.Row.ItemArray[7].ToString(), td.Row.ItemArray[8].ToString(),
                        td.Row.ItemArray[9].ToString(), Convert.ToDateTime(td.Row.ItemArray[10]), td.Row.ItemArray[11].ToString(), td.Row.ItemArray[12].ToString()));
                }

                // Clearing ItemsSource first makes the list rebuild even when the same List
                // instance is assigned again, since a plain List raises no change notifications.
                lstReport.ItemsSource = null;
                lstReport.ItemsSource = lstprivatetell;

            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003012" + ex.ToString(), "خطا");
            }

        }
        /// <summary>
        /// Static, so it opens a connection of its own; it reads the id and FullName columns of
        /// every Group row into csGroup objects.
        /// </summary>
        private static List<csGroup> GetGroupPhoneContact()
        {
            List<csGroup> lstgroup = new List<csGroup>();
            OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
            OleDbCommand cmd = new OleDbCommand(
                "select * from [Group] ", con);
            con.Open();

            OleDbDataReader Reader = cmd.ExecuteReader();
            while (Reader.Read())
            {
                csGroup Gr = new csGroup();
                Gr.id = int.Parse(Reader["id"].ToString());
                Gr.groupname = Reader["FullName"].ToString();
                lstgroup.Add(Gr);
            }
            Reader.Close();
            con.Close();
            return lstgroup;

        }
        private void lstReport_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Each double-click adds a new tab, even for a contact that already has one open;
                // the header control shows the contact's full name and is given tbcMain and the
                // new tab.
                if ((lstReport.SelectedIndex != -1))
                {
                    ucTabPhoneBookxaml ucContact = new ucTabPhoneBookxaml(lstReport.SelectedItem as csContact, radtreeviewGroupTell);
                    TabItem item = new TabItem();
                    item.Content = ucContact;
                    ucRemoveTabItem Uc = new ucRemoveTabItem(tbcMain, item, radpanelbaritemDate);
                    Uc.lblName.Text = (lstReport.SelectedItem as csContact).fullname;
                    item.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    item.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    item.Header = Uc;
                    item.IsSelected = true;
                    tbcMain.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003014" + ex.ToString(), "خطا");
            }
        }
        private void tbiSearch_FocusableChanged_1(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
        private void tbcMain_GotFocus_1(object sender, RoutedEventArgs e)
        {
        }
        private void lstReport_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Delete is available only while a row is selected.
                if ((lstReport.SelectedIndex != -1))
                {
                    btnDelete.IsEnabled = true;
                }
                else
                    btnDelete.IsEnabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003015" + ex.ToString(), "خطا");
            }
        }
        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if ((lstReport.SelectedIndex != -1))
                {
                    if (MessageBox.Show("آیا میخواهید فرد مورد نظر را حذف نمایید", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        // A fresh connection replaces the field before the delete; the catch below
                        // closes whichever connection the field then holds.
                        con = new OleDbConnection(winLoginUserNamePass.connection);
                        OleDbCommand cmd = new OleDbCommand("delete from Contact where id=?", con);
                        cmd.Parameters.AddWithValue("@id", (lstReport.SelectedItem as csContact).id);
                        con.Open();
                        cmd.ExecuteNonQuery();
                        MessageBox.Show("فرد مورد نظر حذف گردید");
                        con.Close();
                        // After the database delete, the same contact is removed from the
                        // in-memory list and the full list is rebound, so no reload is needed; any
                        // search filter in effect no longer applies to the shown rows.
                        lstprivatetell.Remove(lstReport.SelectedItem as csContact);
                        lstReport.ItemsSource = null;
                        lstReport.ItemsSource = lstprivatetell;
                    }

                }
            }
            catch (Exception ex)
            {
                con.Close();
                MessageBox.Show("خطای شماره 101003016" + ex.ToString(), "خطا");
            }
        }
        private void txtSearch_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // TextChanged can fire while InitializeComponent is still setting the box's
                // initial text, before lstReport has been created.
                if (lstReport != null)
                {
                    // Matching is a case-insensitive substring test on trimmed text against full
                    // name, group name, phone and both mobile numbers; e.g. " SALES " becomes
                    // "sales" and matches a group named "Sales Team". An empty box matches every
                    // contact, and the placeholder shows the full list.
                    if (txtSearch.Text.Trim() != "جستجو در دفتر تلفن اختصاصی نام-نام گروه-تلفن ها")
                    {
                        lstReport.ItemsSource = null;
                        lstReport.ItemsSource = lstprivatetell.Where(p => p.fullname.Trim().ToLower().Contains(txtSearch.Text.Trim().ToLower()) || p.GroupName.Trim().ToLower().Contains(txtSearch.Text.Trim().ToLower())
                            || p.tell.Trim().ToLower().Contains(txtSearch.Text.Trim().ToLower()) || p.mob1.Trim().ToLower().Contains(txtSearch.Text.Trim().ToLower()) || p.mob2.Trim().ToLower().Contains(txtSearch.Text.Trim().ToLower()));
                    }
                    else
                    {
                        lstReport.ItemsSource = null;
                        lstReport.ItemsSource = lstprivatetell;
                    }
                }

            }
            catch (System.Exception ex)
            {
                // Only the exception message is shown here, with no error number.
                MessageBox.Show(ex.Message, "خطا");
            }
        }
        /// <summary>
        /// Hover swaps the small delete image for the large one; leaving swaps them back.
        /// </summary>
        private void btnDelete_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalDelete.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeDelete.Visibility = System.Windows.Visibility.Visible;
        }
        private void btnDelete_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalDelete.Visibility = System.Windows.Visibility.Visible;
            imgLargeDelete.Visibility = System.Windows.Visibility.Collapsed;
        }
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            // Same help lookup as in the message editor, for the private phone book video; the
            // window is shown modally.
            if (System.IO.File.Exists(winLoginUserNamePass.Direct + @"\Help\EditPhoneBookPrivate.exe"))
            {
                Help H = new Help("فیلم آموزشی اصلاح دفتر تلفن اختصاصی", @"EditPhoneBookPrivate.exe");
                H.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }
        private void btnHelp_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;

        }
        private void btnHelp_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Collapsed;
        }
        #endregion
    }
}
