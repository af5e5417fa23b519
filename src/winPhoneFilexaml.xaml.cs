/*
 * Loads contacts from a delimited text file into a checkable list, then saves the checked ones
 * into the Contact table under a group picked from a combo box. cmbGroupName_Loaded_1 fills the
 * combo from the Group table, and each item's Tag holds the group id that btnAdd_Click_1 later
 * writes as GroupId. btnOpenDialog_Click_1 parses the file into csContact objects, makes them the
 * list's source and calls cmbGroupName_SelectionChanged_1, so the save button is enabled only when
 * both a group and a list are present. The one OleDbConnection field serves both the group query
 * and the inserts. The insert path opens it itself and closes it on success or error.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Data;
using System.Windows.Input;
using System.Data.OleDb;
using Microsoft.Win32;
using System.Text;
using System.IO;
using SendMessageProject.Classes;
using System.Threading;
using System.Globalization;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winPhoneFilexaml.xaml
    /// </summary>
    public partial class winPhoneFilexaml : Window
    {

        /// <summary>
        /// Shared by every query in the window. OleDbDataAdapter.Fill opens and closes a closed
        /// connection by itself, while the insert loop opens it explicitly.
        /// </summary>
        private OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        /// <summary>
        /// Groups read from the Group table, rebuilt on each run of cmbGroupName_Loaded_1 and used
        /// to fill the combo box.
        /// </summary>
        List<csGroup> listGroupTell = new List<csGroup>();

        public winPhoneFilexaml()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves only the contacts that are checked (Active true). Nothing happens when no file has
        /// been loaded, and an empty selection shows a message instead of saving.
        /// </summary>
        private void btnAdd_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                if (lstContacts.ItemsSource != null)
                    {
                        // In the code shown, the list's source is only ever set to the
                        // List<csContact> built in btnOpenDialog_Click_1, so this cast yields the
                        // loaded contacts. Unchecked rows are dropped here.
                        List<csContact> s = (lstContacts.ItemsSource as List<csContact>).Where(p => p.Active == true).ToList();
                       
                        if (s.Count > 0)
                        {
                            if (MessageBox.Show("آیا می خواهید اشخاص به دفتر تلفن اختصاصی اضافه شوند", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                // The loading window stays up while the rows are inserted, and the
                                // finally block closes it on every path.
                                winLoading.Loaded += (a, c) => { winLoading.Show(); };
                                winLoading.Show();
                                
                                
                                OleDbCommand com = new OleDbCommand();
                                com.Connection = con;
                                // Opened once before the loop so all rows go through one
                                // connection. If any insert throws, control jumps to the catch,
                                // which closes it, and rows already inserted stay in the table.
                                con.Open();
                                
                                foreach (csContact item in s)
                                {
                                    // OLE DB binds ? placeholders by position, so the twelve
                                    // AddWithValue calls below must stay in the same order as the
                                    // column list.
                                    com.CommandText = "Insert into Contact  (GroupId,FullName,Mahiat,WebSite,Email,Mob1,Mob2,Tell,Fax,BirthDate,PostalCode,Address) values (?,?,?,?,?,?,?,?,?,?,?,?) ";
                                    // Cleared on each pass because the same command object is
                                    // reused for every contact.
                                    com.Parameters.Clear();
                                    // The Tag of the selected combo item holds the group id as
                                    // text, as stored by cmbGroupName_Loaded_1.
                                    com.Parameters.AddWithValue("?", Convert.ToInt32((cmbGroupName.SelectedItem as ComboBoxItem).Tag));
                                    // Null text fields are stored as empty strings, here and in
                                    // the other fields using ?? "".
                                    com.Parameters.AddWithValue("?", (object)item.fullname ?? "");
                                    // Mahiat is written as 0 for every imported contact.
                                    com.Parameters.AddWithValue("?", 0);
                                    com.Parameters.AddWithValue("?", (object)item.website ?? "");
                                    com.Parameters.AddWithValue("?", (object)item.email ?? "");
                                    // A 10-character number gets a leading zero, so 9121234567
                                    // becomes 09121234567. Numbers already padded while the file
                                    // was read have 11 characters and pass through unchanged.
                                    com.Parameters.AddWithValue("?", item.mob1.Count() == 10 ? "0" + item.mob1 : item.mob1);
                                    com.Parameters.AddWithValue("?", item.mob2.Count() == 10 ? "0" + item.mob2 : item.mob2);
                                    com.Parameters.AddWithValue("?", item.tell.Count() == 10 ? "0" + item.tell : item.tell);
                                    com.Parameters.AddWithValue("?", (object)item.fax ?? "");
                                    // Written in the Gregorian en-US form of the other Contact
                                    // inserts, whatever culture the thread runs.
                                    com.Parameters.AddWithValue("?", item.birthdate.ToString("yyyy-MM-dd hh:mm tt", new CultureInfo("en-US")));
                                    com.Parameters.AddWithValue("?", (object)item.postalcode ?? "");
                                    com.Parameters.AddWithValue("?", (object)item.address ?? "");
                                    com.ExecuteNonQuery();
                                }
                                winLoading.Close();
                                // Reports how many contacts were inserted, then clears the group
                                // choice and closes the window.
                                MessageBox.Show("تعداد " + s.Count.ToString() + " مخاطب ثبت شد");
                                con.Close();
                                // Resetting the selection raises cmbGroupName_SelectionChanged_1,
                                // which disables the save button.
                                cmbGroupName.SelectedIndex = -1;
                                this.Close();
                            }
                        }
                        else
                        {
                            winLoading.Close();
                            MessageBox.Show("شخصی را انتخاب نکرده اید");
                        }
                    }
                }
            catch (Exception ex)
            {
                // Closes the shared connection after a failed insert, since a later click would
                // otherwise call Open on a connection that is already open.
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
            finally { winLoading.Close(); }
        }

        /// <summary>
        /// Shows the hover image while the pointer is over the save button. The MouseLeave handler
        /// below swaps the two images back.
        /// </summary>
        private void btnAdd_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgMoveNew.Visibility = System.Windows.Visibility.Visible;
            imgLeaveNew.Visibility = System.Windows.Visibility.Hidden;
        }

        private void btnAdd_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgMoveNew.Visibility = System.Windows.Visibility.Hidden;
            imgLeaveNew.Visibility = System.Windows.Visibility.Visible;
        }

        private void cmbGroupName_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both collections are cleared first because btnAddGroup_Click_1 calls this method
                // again after a group is added.
                cmbGroupName.Items.Clear();
                listGroupTell.Clear();
                DataSet ds = new DataSet();
                var adapter = new OleDbDataAdapter("select * from  [Group]", con);
                adapter.Fill(ds, "[Group]");
                int count = 0;
                foreach (var item in ds.Tables["[Group]"].DefaultView)
                {
                    // Row columns are read by position: the first is the id, the second the name,
                    // and count passes a 1-based running number, so the first group gets 1.
                    listGroupTell.Add(new csGroup(Convert.ToInt32((item as System.Data.DataRowView).Row.ItemArray[0]), count = count + 1, (item as System.Data.DataRowView).Row.ItemArray[1].ToString()));
                }
                foreach (var item in listGroupTell)
                {
                    cmbGroupName.Items.Add(new ComboBoxItem() { Content = item.groupname, Tag = item.id.ToString() });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void cmbGroupName_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // Saving needs both a group and a loaded file. A file load calls this too.
            if (cmbGroupName.SelectedIndex != -1 && lstContacts.ItemsSource != null)
            {
                btnAdd.IsEnabled = true;
            }
            else
            {
                btnAdd.IsEnabled = false;
            }
        }

        /// <summary>
        /// Opens the group dialog modally, then reloads the combo box from the database so a newly
        /// added group shows up.
        /// </summary>
        private void btnAddGroup_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                winAddGroupPhone winadd = new winAddGroupPhone(1);
                winadd.ShowDialog();
                cmbGroupName.Items.Clear();

                foreach (var item in listGroupTell)
                {
                    cmbGroupName.Items.Add(item.groupname);
                    cmbGroupName.Items.Refresh();
                }
                // Clears what the loop above added and fills the combo with ComboBoxItem entries
                // whose Tag carries the id that btnAdd_Click_1 reads.
                cmbGroupName_Loaded_1(null, null);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Asks for a .txt file and turns each line into a csContact. Fields are split on the
        /// separator chosen in cmbChar: comma, semicolon or tab, with comma when nothing is
        /// selected.
        /// </summary>
        private void btnOpenDialog_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (a, c) => { winLoading.Show(); };
                winLoading.Show();
                // Parsing runs under en-US, so the DateTime built from the file's day, month and
                // year uses the Gregorian calendar. The finally block sets the culture back to
                // PersianCulture, also when the dialog is cancelled or a line fails.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                OpenFileDialog OpenF = new OpenFileDialog();
                OpenF.FileName = "";
                OpenF.DefaultExt = ".txt";
                OpenF.Filter = "Text documents (.txt)|*.txt";

                if (OpenF.ShowDialog() == true)
                {
                    char c = ',';
                    switch (cmbChar.SelectedIndex)
                    {
                        case 0:
                            c = ',';
                            break;
                        case 1:
                            c=';';
                            break;
                        case 2:
                            c='\t';
                            break;
                    }
                    string FileName = OpenF.FileName;
                    // Lines are decoded with Encoding.Default, the system's default code page.
                    string[] allLine = System.IO.File.ReadAllLines(FileName, Encoding.Default);
                    // i numbers the contacts 1, 2, 3 in file order and is passed as the third
                    // csContact argument.
                    int i = 0;
                    List<csContact> lstCont = new List<csContact>();

                    foreach (string item in allLine)
                    {
                        // Columns 1 to 3 are the numbers padded with a leading zero when they are
                        // 10 characters long. Columns 4 to 9 are optional and become empty strings
                        // when the line is shorter, except column 7, which supplies the date.
                        string[] array = item.Split(c);
                        if (array.Count() >= 2)
                        {
                            DateTime Der;
                            // Lines with fewer than eight fields get 1301/1/1 at noon in the
                            // Persian calendar as their date.
                            if (array.Count() >= 8)
                            {
                                // Column 7 is read by fixed position as dd?mm?yyyy, so 05/03/1990
                                // gives day 5, month 3, year 1990. A value that is too short or
                                // not numeric throws, which ends the whole import in the catch.
                                string DD0 = array[7].Substring(0, 2);
                                string DD1 = array[7].Substring(3, 2);
                                string DD2 = array[7].Substring(6, 4);
                                Der = new DateTime(int.Parse(DD2), int.Parse(DD1), int.Parse(DD0));

                            }
                            else Der = new DateTime(1301, 1, 1, 12, 0, 0, new PersianCalendar());

                            lstCont.Add(new csContact(true, 0, i = i + 1, 0, "", array[0], 0, array.Count() >= 5 ? array[4] : "", array.Count() >= 6 ? array[5] : "", array[1].Count() == 10 ? "0" + array[1] : array[1], array.Count() >= 3 ? array[2].Count() == 10 ? "0" + array[2] : array[2] : "", array.Count() >= 4 ? array[3].Count() == 10 ? "0" + array[3] : array[3] : "", array.Count() >= 7 ? array[6] : "", Der, array.Count() >= 9 ? array[8] : "", array.Count() >= 10 ? array[9] : ""));
                        }

                        else if (array.Count() == 1)
                        {
                            // A line with a single field is taken as one number, padded the same
                            // way, with all other fields empty. A blank line also splits into one
                            // empty field and so adds a contact with an empty number.
                            DateTime tarikh;
                            tarikh = new DateTime(1301, 1, 1, new PersianCalendar());
                            lstCont.Add(new csContact(true, 0, i = i + 1, 0, "", "", 0, "", "", array[0].Count() == 10 ? "0" + array[0] : array[0], "", "", "", tarikh, "", ""));
                        }
                    }

                    // Setting null first forces the list to rebind. The call below then rechecks
                    // whether saving can be enabled.
                    lstContacts.ItemsSource = null;
                    lstContacts.ItemsSource = lstCont;
                    cmbGroupName_SelectionChanged_1(null, null);
                }
            }
            catch (Exception ex)
            {
                // The message shows the whole exception text, not only its Message.
                MessageBox.Show("خطای شماره 101079" + ex, "خطا");
            }
            finally
            {
                winLoading.Close();
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
            }
        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {

            this.Close();
        }

        /// <summary>
        /// Lets the window be moved by dragging it with the left mouse button anywhere on its
        /// surface.
        /// </summary>
        private void Window_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }
    }
}
