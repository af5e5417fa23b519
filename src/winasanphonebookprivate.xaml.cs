/*
 * Imports contacts from an external phone book into the Contact table of the application's OleDb
 * database. When the list box loads, entries are read from the folder in the AsanPath setting and
 * shown with every entry marked active. The group combo is filled from the Group table, and each
 * item carries the group id in its Tag. Add stays disabled until a group is chosen. Add then
 * inserts one Contact row per active entry into that group and closes the window. The two header
 * check handlers mark all entries active or inactive before the insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Data.OleDb;
using System.Data;
using System.Diagnostics;
using SendMessageProject.Classes;
using System.IO;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Management;
using System.Globalization;
using System.Windows.Baml2006;
using System.Windows.Media.Animation;
using System.Web.Services.Discovery;
using System.Windows.Input;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winAsanPhoneBookPrivate.xaml
    /// </summary>
    public partial class winAsanPhoneBookPrivate : System.Windows.Window
    {
        /// <summary>
        /// Backs lstContacts. It is cleared and refilled on every load, and Add reads the Active
        /// flag on its items.
        /// </summary>
        List<csAsanPrivatePhone> list = new List<csAsanPrivatePhone>();
        /// <summary>
        /// One connection shared by the group load and the insert. Add opens and closes it
        /// explicitly, and the catch in Add closes it too.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        /// <summary>
        /// Groups read from the Group table. It is rebuilt on each combo load.
        /// </summary>
        List<csGroup> listGroupTell = new List<csGroup>();
        public winAsanPhoneBookPrivate()
        {
            InitializeComponent();
        }


        private void lstContacts_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                lstContacts.ItemsSource = null;
                list.Clear();
                // The backslash is appended so Get_Phone receives a folder path ending in a
                // separator. Any failure here, such as an account with no phone book, lands in the
                // catch and shows a message instead of a list.
                List<Asan.Phone> ListPhone = Asan.Phone.Get_Phone(Properties.Settings.Default.AsanPath.ToString() + "\\");

                int i = 0;
                foreach (var item in ListPhone)
                {
                    // `i += 1` yields the new value, so rows are numbered 1, 2, 3 and so on. Every
                    // entry starts with Active set to true.
                    list.Add(new csAsanPrivatePhone(i += 1, true,
                                       item.Name, item.Tel, item.Fax, item.Address,item.Zip,item.Fale,item.Gare));
                }

                lstContacts.ItemsSource = null;
                lstContacts.ItemsSource = list;
            }
            catch(Exception)
            {
                System.Windows.Forms.MessageBox.Show("حساب جاری فاقد دفتر تلفن می باشد لطفا حساب دیگری را انتخاب نمایید");
            }
            
        }

        private void CheckBox_Checked_1(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Turns a null field into an empty string so every text parameter gets a string value.
        /// </summary>
        private static string DbText(object value)
        {
            return value == null ? "" : value.ToString();
        }

        private void btnAdd_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                // en-US is used while inserting so the BirthDate string below is formatted with
                // the Gregorian calendar and an AM/PM designator. The finally block restores
                // PersianCulture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

                if (lstContacts.ItemsSource != null)
                {

                    // Only entries still marked Active are inserted. An empty result shows a "none
                    // selected" message instead.
                    List<csAsanPrivatePhone> csAsanPhoneList =  (lstContacts.ItemsSource as List<csAsanPrivatePhone>).Where(p => p.Active == true).ToList();
                    if (csAsanPhoneList.Count > 0)
                    {
                        if (MessageBox.Show("آیا می خواهید اشخاص به دفتر تلفن اختصاصی اضافه شوند", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            winLoading.Loaded += (a,c)=> { winLoading.Show(); };
                            winLoading.Show();
                            OleDbCommand MyCommand = new OleDbCommand();
                            MyCommand.Connection = con;
                            con.Open();
                            // A fixed birth date for every imported contact. The Persian calendar
                            // date 1301/1/1 at 12:00 is converted to a DateTime, and it is printed
                            // in Gregorian form because of the culture set above.
                            DateTime dt = new DateTime(1301, 1, 1, 12, 0, 0, new System.Globalization.PersianCalendar());
                            foreach (var item in csAsanPhoneList)
                            {
                                // OleDb binds `?` placeholders by position, so the AddWithValue
                                // calls must stay in the same order as the column list. The names
                                // given to the parameters are not used for matching.
                                MyCommand.CommandText = "Insert into Contact  (GroupId,FullName,Mahiat,WebSite,Email,Mob1,Mob2,Tell,Fax,BirthDate,PostalCode,Address) values (?,?,?,?,?,?,?,?,?,?,?,?) ";
                                MyCommand.Parameters.Clear();
                                // The group id comes from the Tag that cmbGroupName_Loaded_1
                                // stored as a string. Add is only enabled when a group is
                                // selected.
                                MyCommand.Parameters.AddWithValue("@GroupId", Convert.ToInt32((cmbGroupName.SelectedItem as ComboBoxItem).Tag));
                                MyCommand.Parameters.AddWithValue("@FullName", DbText(item.Name));
                                MyCommand.Parameters.AddWithValue("@Mahiat", 0);
                                // The mapping is fixed: ActivityType goes to WebSite, the entry's
                                // Tell goes to Mob1, and Email, Mob2 and Tell are left empty.
                                MyCommand.Parameters.AddWithValue("@WebSite", DbText(item.ActivityType));
                                MyCommand.Parameters.AddWithValue("@Email", "");
                                MyCommand.Parameters.AddWithValue("@Mob1", DbText(item.Tell));
                                MyCommand.Parameters.AddWithValue("@Mob2", "");
                                MyCommand.Parameters.AddWithValue("@Tell", "");
                                MyCommand.Parameters.AddWithValue("@Fax", DbText(item.Fax));
                                // At 12:00 under en-US, hh gives "12" and tt gives "PM".
                                MyCommand.Parameters.AddWithValue("@BirthDate", dt.ToString("yyyy-MM-dd hh:mm tt"));
                                MyCommand.Parameters.AddWithValue("@PostalCode", DbText(item.PostallCode));
                                MyCommand.Parameters.AddWithValue("@Address", DbText(item.Adress));
                                MyCommand.ExecuteNonQuery();
                            }
                            winLoading.Close();
                            // The count shown is the number of active entries sent to
                            // ExecuteNonQuery.
                            MessageBox.Show("تعداد " + csAsanPhoneList.Count.ToString() + " مخاطب ثبت شد");
                            con.Close();
                            // Clearing the selection raises SelectionChanged, which disables Add
                            // again.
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
                con.Close();
                MessageBox.Show(ex.Message, "خطا");

            }
            finally
            {
                // Runs on every path, including when the user answers No, so the loading window
                // never stays open. The Persian culture is put back on every path too.
                winLoading.Close(); 
                System.Threading.Thread.CurrentThread.CurrentCulture = new PersianCulture();
                System.Threading.Thread.CurrentThread.CurrentUICulture = new PersianCulture();
}
        }

        private void btnAddGroup_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog is modal, so the combo is refreshed only after the new group has been
                // saved or the dialog closed.
                winAddGroupPhone winaddgroup = new winAddGroupPhone(1);
                winaddgroup.ShowDialog();
                cmbGroupName.Items.Clear();
                foreach (csGroup item in listGroupTell)
                {
                    cmbGroupName.Items.Add(item.groupname);
                    cmbGroupName.Items.Refresh();
                }
                // Clears the combo again and reloads groups from the database, so a group added in
                // the dialog appears with its id in Tag.
                cmbGroupName_Loaded_1(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void cmbGroupName_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                cmbGroupName.Items.Clear();
                listGroupTell.Clear();
                DataSet dtsphone = new DataSet();
                // Fill opens and closes the connection itself when it is closed, so no explicit
                // Open is needed here.
                OleDbDataAdapter adtphone = new OleDbDataAdapter("select * from  [Group]", con);

                // The DataTable is named "[Group]", brackets included, and the lookup below must
                // use the same name.
                adtphone.Fill(dtsphone, "[Group]");
                int i = 0;
                foreach (DataRowView drv in dtsphone.Tables["[Group]"].DefaultView)
                {
                    // Column 0 is read as the group id and column 1 as its name. The running
                    // number starts at 1.
                    listGroupTell.Add(new csGroup(
                                                    Convert.ToInt32(drv.Row.ItemArray[0]),
                                                    i += 1,
                                                    drv.Row.ItemArray[1].ToString(),
                                                   null
                                                    ));
                }

                foreach (csGroup item in listGroupTell)
                {
                    // Tag holds the id as a string, which btnAdd_Click_1 converts back with
                    // Convert.ToInt32.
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
            try
            {
                // Add needs both a chosen group and a loaded contact list. Either one missing
                // disables it.
                if (cmbGroupName.SelectedIndex != -1 && lstContacts.ItemsSource != null)
                {

                    btnAdd.IsEnabled = true;
                }
                else
                {
                    btnAdd.IsEnabled = false;
                }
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


        /// <summary>
        /// Hovering swaps the Add button's image, and MouseLeave swaps it back.
        /// </summary>
        private void btnAdd_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.imgMoveNew.Visibility = System.Windows.Visibility.Visible;
            this.imgLeaveNew.Visibility = System.Windows.Visibility.Hidden;
        }

        private void btnAdd_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.imgMoveNew.Visibility = System.Windows.Visibility.Hidden;
            this.imgLeaveNew.Visibility = System.Windows.Visibility.Visible;
        }

        private void Window_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            // Opens the help program under the application folder if it exists, otherwise shows an
            // error message.
            if (System.IO.File.Exists(winLoginUserNamePass.Direct + "\\Help\\Phone.exe"))
            {
                System.Diagnostics.Process.Start(winLoginUserNamePass.Direct + "\\Help\\Phone.exe");
            }
            else
            {
                System.Windows.MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            this.imgSmalHelp.Visibility = System.Windows.Visibility.Hidden;
            this.imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            this.imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            this.imgLargeHelp.Visibility = System.Windows.Visibility.Hidden;
        }

        private void chkCheck_Checked_1(object sender, RoutedEventArgs e)
        {
            if (lstContacts != null && lstContacts.ItemsSource != null)
            {
                // Marks every entry active so Add will insert all of them.
                foreach (object dr in lstContacts.ItemsSource)
                {
                    if (!(dr as csAsanPrivatePhone).Active)
                    {
                        (dr as csAsanPrivatePhone).Active = true;
                    }
                }

                // Refresh re-reads the items so the list shows the changed Active values.
                lstContacts.Items.Refresh();
            }
        }

        private void chkCheck_Unchecked_1(object sender, RoutedEventArgs e)
        {
            if (lstContacts != null && lstContacts.ItemsSource != null)
            {
                foreach (object dr in lstContacts.ItemsSource)
                {

                    // Clears the Active flag on every entry, which leaves Add with nothing to
                    // insert until some are checked again.
                    if ((dr as csAsanPrivatePhone).Active)
                    {
                        (dr as csAsanPrivatePhone).Active = false;
                    }

                }
                lstContacts.Items.Refresh();
            }
        }




    }
}
