/*
 * Collects one private phone-book contact from the form and inserts it into the Contact table of
 * the database named by winLoginUserNamePass.connection. It can also copy groups and contacts from
 * an older ReceiveSMS.mdb file into that database. The group combo box is filled from the [Group]
 * table when it loads and is refilled after a new group is added, and choosing a group turns on
 * the Save button. Before each insert the thread culture is switched to en-US so that date strings
 * are formatted in a fixed way, and it is set back to PersianCulture afterwards. The numeric text
 * boxes drop non-digit keystrokes, and the mouse-enter and mouse-leave handlers swap small and
 * large button images.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Interop;
using System.Globalization;
using System.Threading;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Telerik.Windows.Controls;
using SendMessageProject.Classes;
using System.IO;
using winforms = System.Windows.Forms;
namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucPhoneBookPrivate.xaml
    /// </summary>
    public partial class ucPhoneBookPrivate : UserControl
    {
        ListView lstGroup;

        /// <summary>
        /// Shared connection. cmbGroupName_Loaded_1 fills through it, SavePhoneBookPrivateMethod
        /// replaces it with a new instance on every save, and several catch blocks close it.
        /// </summary>
        OleDbConnection con = new OleDbConnection(global::SendMessageProject.winLoginUserNamePass.connection);
        /// <summary>
        /// متد برای نمایش گروه تماس دفاتر تلفن
        /// </summary>
        List<csGroup> listGroupTell = new List<csGroup>();
        /// <summary>
        /// متد برای ثبت دفترهای تلفن
        /// </summary>
        List<csContact> contacts = new List<csContact>();

        List<csGroup> Group = new List<csGroup>();
        public ucPhoneBookPrivate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Same as the default constructor, but it also keeps the ListView passed in by the caller.
        /// </summary>
        public ucPhoneBookPrivate(ListView _lstGroup)
        {
            InitializeComponent();
            lstGroup = _lstGroup;
        }

        /// <summary>
        /// متد برای تعیین نام مخاطب
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtName_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            // Rebuilds the full name from the prefix of whichever radio button is checked. For
            // example, typing "Ali" with rdbMale checked gives the male prefix, one space and
            // "Ali". The female and company prefixes are followed by two spaces. If no radio
            // button is checked, txtFullName is left unchanged.
            try
            {
                if (rdbMale.IsChecked == true)
                {
                    txtFullName.Text = "آقای " + txtName.Text;
                }
                else if (rdbFemale.IsChecked == true)
                {
                    txtFullName.Text = "خانم  " + txtName.Text;
                }
                else if (rdbCompany.IsChecked == true)
                {
                    txtFullName.Text = "شرکت  " + txtName.Text;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003001" + ex, "خطا");
            }
        }

  

        /// <summary>
        /// برای انتخاب زن یا مرد و شرکت
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbFemale_Checked_1(object sender, RoutedEventArgs e)
        {

            // Sets the female prefix and the female icon. It also raises flag so that the next
            // male selection puts the male icon back.
            try
            {
                txtFullName.Text = "خانم  " + txtName.Text;
                imgUser.Source = new BitmapImage(new Uri("pack://application:,,,/Icon/1375271277_Muslim_Female.png"));
                flag = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003002" + ex, "خطا");
            }
        }
        /// <summary>
        /// Same as the female handler, but with the company prefix and the company icon. It raises
        /// flag as well.
        /// </summary>
        private void rdbCompany_Checked_1(object sender, RoutedEventArgs e)
        {

            try
            {
                txtFullName.Text = "شرکت  " + txtName.Text;
                imgUser.Source = new BitmapImage(new Uri("pack://application:,,,/Icon/1375119101_agency.png"));
                flag = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003003" + ex, "خطا");
            }
        }
        private void rdbMale_Checked_1(object sender, RoutedEventArgs e)
        {

            try
            {
                txtFullName.Text = "آقای " + txtName.Text;
                // The male icon is loaded only after the female or company option set flag. While
                // flag is false, the image already shown stays as it is.
                if (flag == true)
                {
                    imgUser.Source = new BitmapImage(new Uri("pack://application:,,,/Icon/1375118896_user_male.png"));
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003004" + ex, "خطا");
            }
        }
        /// <summary>
        /// True while the female or company icon is shown. Cleared again when the male icon is
        /// restored.
        /// </summary>
        private bool flag = false;
        /// <summary>
        /// برای تعریف گروه جدید
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddGroup_Click_1(object sender, RoutedEventArgs e)
        {

            try
            {
                // Opens the group dialog modally, so the lines after it run only when the dialog
                // closes. The combo is cleared first because cmbGroupName_Loaded_1 appends items
                // without removing old ones. Passing nulls works because that handler never reads
                // its arguments.
                winAddGroupPhone Add = new winAddGroupPhone(1);
                Add.ShowDialog();

                cmbGroupName.Items.Clear();
                cmbGroupName_Loaded_1(null, null);

            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003005" + ex, "خطا");
            }
        }

        /// <summary>
        /// برای نمایش گروه ها در گروه مخاطبین
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGroupName_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                // The adapter opens con if it is closed and closes it again afterwards, so no
                // explicit Open is needed here.
                OleDbDataAdapter cltcmd = new OleDbDataAdapter("select * from  [Group]", con);
                cltcmd.Fill(ds, "[Group]");
                int cnt = 0;
                listGroupTell.Clear();
                foreach (var item in ds.Tables["[Group]"].DefaultView)
                {
                    // Column 0 is the group id and column 1 is its name. The second argument is a
                    // running counter, so the rows get 1, 2, 3 and so on in table order.
                    listGroupTell.Add(new csGroup(Convert.ToInt32((item as DataRowView).Row.ItemArray[0]), cnt = cnt + 1, (item as DataRowView).Row.ItemArray[1].ToString(), null));
                }

                foreach (csGroup a in listGroupTell)
                {
                    // Tag holds the group id as a string. SavePhoneBookPrivateMethod converts it
                    // back with Convert.ToInt32.
                    cmbGroupName.Items.Add(new ComboBoxItem()
                    {
                        Content = a.groupname,
                        Tag = a.id.ToString(),
                    });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003006" + ex, "خطا");
            }
        }

        /// <summary>
        /// برای ایجاد دکمه ذخیره برای گروه فراخوانی
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGroupName_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Save is enabled only while a group is selected, because the save reads
                // SelectedItem. btnSave_Click sets SelectedIndex back to -1, which disables Save
                // again.
                if (cmbGroupName.SelectedIndex != -1)
                {
                    btnSave.IsEnabled = true;
                }
                else
                {
                    btnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003007" + ex, "خطا");
            }
        }

        /// <summary>
        /// متد برای ثبت دفترچه تلفن
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The form is cleared only after a successful insert. After a failure the entered
                // values stay so the user can try again.
                if (!SavePhoneBookPrivateMethod())
                    return;
                txtName.Text = "";
                // Checking rdbMale raises its Checked handler, which resets the name prefix and,
                // if flag is set, the icon.
                rdbMale.IsChecked = true;
                cmbGroupName.SelectedIndex = -1;
                txtWeb.Text = "";
                txtEmail.Text = "";
                txtMob.Text = "";
                txtMob2.Text = "";
                txtTell.Text = "";
                txtFax.Text = "";
                dtpBirthDate.SelectedDateTime = null;
                txtPostalCode.Text = "";
                txtAdreess.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003008" + ex, "خطا");
            }
        }

        /// <summary>
        /// پارامترهای دستور را به ترتیب مقدارها تنظیم می کند
        /// </summary>
        private static void SetParameters(OleDbCommand cmd, params object[] values)
        {
            // Clearing first lets one command be reused in a loop, as cmdM is. OleDb binds '?'
            // markers by position, so the names @p0, @p1 and so on are only labels, and the values
            // must follow the order of the column list. A null value becomes an empty string. For
            // example, SetParameters(cmd, 5, null) binds @p0=5 and @p1="".
            cmd.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? "");
            }
        }

        /// <summary>
        /// متدی برای ثبت دفترچه تلفن به صورت اختصاصی
        /// </summary>
        private bool SavePhoneBookPrivateMethod()
        {
            try
            {
                // Under en-US the date strings below come out Gregorian, with Latin digits and an
                // AM/PM marker. The culture is set back to PersianCulture after the insert, also
                // when it fails.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

                // Default birth date: 1301/1/1 at noon in the Persian calendar, used when no date
                // is picked. Under en-US its string shows the Gregorian equivalent.
                DateTime ds = new DateTime(1301, 1, 1, 12, 0, 0, new PersianCalendar());
                string dss = ds.ToString("yyyy-MM-dd hh:mm tt");
                if (dtpBirthDate.SelectedDateTime.HasValue)
                {
                    dss = dtpBirthDate.SelectedDateTime.Value.ToString("yyyy-MM-dd hh:mm tt");
                }

                // A new connection is made for each save and stored in the shared field, so the
                // catch block closes this one.
                con = new OleDbConnection(global::SendMessageProject.winLoginUserNamePass.connection);
                OleDbCommand cmd = new OleDbCommand(
                    "Insert into Contact  (GroupId,FullName,Mahiat,WebSite,Email,Mob1,Mob2,Tell,Fax,BirthDate,PostalCode,Address) values (?,?,?,?,?,?,?,?,?,?,?,?) ", con);
                // The group id comes from the selected item's Tag. Mahiat is coded 0 for male, 1
                // for female, 2 for company and 3 when no option is checked. The twelve values
                // match the twelve columns in order.
                SetParameters(cmd,
                    Convert.ToInt32((cmbGroupName.SelectedItem as ComboBoxItem).Tag), txtName.Text, rdbMale.IsChecked == true ? 0 : (rdbFemale.IsChecked == true ? 1 : (rdbCompany.IsChecked == true ? 2 : 3)), txtWeb.Text, txtEmail.Text, txtMob.Text, txtMob2.Text, txtTell.Text, txtFax.Text, dss, txtPostalCode.Text, txtAdreess.Text);


                // If Open or ExecuteNonQuery throws, the catch block closes the connection, resets
                // the culture, shows the error and returns false.
                con.Open();
                cmd.ExecuteNonQuery();
                MessageBox.Show("مخاطب ثبت شد");
                con.Close();

                Thread.CurrentThread.CurrentCulture = new Classes.PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new Classes.PersianCulture();
                return true;
            }
            catch (Exception ex)
            {
                con.Close();
                Thread.CurrentThread.CurrentCulture = new Classes.PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new Classes.PersianCulture();
                MessageBox.Show(ex.Message, "خطا");
                return false;
            }
        }

        /// <summary>
        /// Convert.ToInt32 throws for any text that is not an integer, for example a letter.
        /// Marking the event handled then drops that keystroke, so only digits reach the box.
        /// </summary>
        private void txtMob_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch (Exception)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same digit-only filter as txtMob, applied to the second mobile number.
        /// </summary>
        private void txtMob2_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch (Exception)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same digit-only filter, applied to the postal code.
        /// </summary>
        private void txtPostalCode_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch (Exception)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same digit-only filter, applied to the telephone number.
        /// </summary>
        private void txtTell_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch (Exception)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same digit-only filter, applied to the fax number.
        /// </summary>
        private void txtFax_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch (Exception)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// متدی برای تبدیل دفترچه تلفن آسان پیام
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangeAsanPhoneBook_Click_1(object sender, RoutedEventArgs e)
        {
            // Opens the conversion window modally and waits until it closes.
            winAsanPhoneBookPrivate Asan = new winAsanPhoneBookPrivate();
            Asan.ShowDialog();
        }

        #region خاصیت مولتی تاچ در ایجاد مخاطبین جدید

        /// <summary>
        /// On hover the small image is hidden and the large one shown. The matching MouseLeave
        /// handler reverses this, and each button below follows the same pattern.
        /// </summary>
        private void btnSave_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalSave.Visibility = System.Windows.Visibility.Hidden;
            imgLargeSave.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnSave_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalSave.Visibility = System.Windows.Visibility.Visible;
            imgLargeSave.Visibility = System.Windows.Visibility.Hidden;
        }
        private void btnChangeAsanPhoneBook_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalConvert.Visibility = System.Windows.Visibility.Hidden;
            imgLargeConvert.Visibility = System.Windows.Visibility.Visible;
        }
        private void btnChangeAsanPhoneBook_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalConvert.Visibility = System.Windows.Visibility.Visible;
            imgLargeConvert.Visibility = System.Windows.Visibility.Hidden;
        }
        private void btnAddGroup_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalAdd.Visibility = System.Windows.Visibility.Hidden;
            imgLargeAdd.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnAddGroup_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalAdd.Visibility = System.Windows.Visibility.Visible;
            imgLargeAdd.Visibility = System.Windows.Visibility.Hidden;
        }


        private void btnEnterCsv_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalCsv.Visibility = System.Windows.Visibility.Hidden;
            imgLargeCsv.Visibility = System.Windows.Visibility.Visible;
        }
        private void btnEnterCsv_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalCsv.Visibility = System.Windows.Visibility.Visible;
            imgLargeCsv.Visibility = System.Windows.Visibility.Hidden;
        }
        private void btnEnterCsv_Click_1(object sender, RoutedEventArgs e)
        {
            // Opens the file-import window modally.
            winPhoneFilexaml enterphone = new winPhoneFilexaml();
            enterphone.ShowDialog();
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The help video is looked for at Direct\Help\CreatePhoneBookPrivate.exe. If that
                // file is missing, only a message is shown.
                if (File.Exists(winLoginUserNamePass.Direct + @"\Help\" + @"CreatePhoneBookPrivate.exe"))
                {
                    Help oHelp = new Help("فیلم آموزشی ساخت دفتر تلفن اختصاصی", "CreatePhoneBookPrivate.exe");
                    oHelp.ShowDialog();
                }
                else
                {
                    MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
                }
            }
            catch (Exception ex)
            {
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Hidden;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }
        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Hidden;
        }

        private void grdPrivatePhoneBook_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Puts the thread in PersianCulture when the grid loads, the same culture that the
            // save and import methods restore afterwards.
            Thread.CurrentThread.CurrentCulture = new Classes.PersianCulture();
            Thread.CurrentThread.CurrentUICulture = new Classes.PersianCulture();
        }


        #endregion

        /// <summary>
        /// انتقال دفترتلفن مخاطب از ورود با انتخاب پوشه نصبی بسته قبلی
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnterOldSms_Click_1(object sender, RoutedEventArgs e)
        {
            // Both connections are created empty first, so the catch block can call Close on them
            // even if the failure happens before the real connection strings are set.
            OleDbConnection contel = new OleDbConnection(), cons = new OleDbConnection();
            try
            {
                winforms.FolderBrowserDialog file = new winforms.FolderBrowserDialog();
                file.ShowNewFolderButton = false;
                file.ShowDialog();

                // An empty path means no folder was chosen, and in that case nothing is imported.
                // The finally block still resets the culture.
                if (file.SelectedPath != "")
                {
                    // The old database must be a file named ReceiveSMS.mdb directly inside the
                    // chosen folder. It is opened through the Jet 4.0 provider.
                    string oldConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=YOUR_DB_PASSWORD;Data Source=" + file.SelectedPath + "\\ReceiveSMS.mdb;";
                    contel = new OleDbConnection(oldConnectionString);
                    cons = new OleDbConnection(global::SendMessageProject.winLoginUserNamePass.connection);

                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

                    // The current groups are read before any insert so that old groups whose names
                    // already exist are not added twice.
                    List<csGroup> currentGroups = GetGroupPhoneContact();

                    DataSet ds = new DataSet();
                    // The whole old Contacts table is loaded through the adapter before contel is
                    // opened explicitly. The adapter opens and closes contel by itself.
                    OleDbDataAdapter cltcmd = new OleDbDataAdapter("select * from  Contacts", contel);
                    cltcmd.Fill(ds, "Contacts");
              
                    List<csGroup> oldGroups = new List<csGroup>();


                    OleDbCommand cmdS = new OleDbCommand("select * from [Groups] ", contel);
                    contel.Open();
                    OleDbDataReader readerG = cmdS.ExecuteReader();
                    while (readerG.Read())
                    {
                        if (readerG["Name"] != "")
                        {
                            csGroup a = new csGroup();
                            a.id = int.Parse(readerG["id"].ToString());
                            a.groupname = readerG["Name"].ToString();
                            oldGroups.Add(a);
                        }
                    }

                    cons.Open();
                    // Groups are matched only by exact name. For example, an old group named
                    // "Friends" is not inserted when "Friends" already exists, and its contacts
                    // join the existing group instead. Old groups with an empty name are skipped.
                    foreach (var item in oldGroups)
                    {
                        var sameNameGroups = currentGroups.Where(P => P.groupname == item.groupname);
                        if (!(sameNameGroups.Any()) && item.groupname != "")
                        {
                            OleDbCommand cmdT = new OleDbCommand("INSERT INTO [Group](FullName) Values (?) ", cons);
                            SetParameters(cmdT, item.groupname);
                            cmdT.ExecuteNonQuery();
                        }
                    }
                    cons.Close();
                    readerG.Close();
                    contel.Close();

                    currentGroups.Clear();
                    // The groups are read again so that newly inserted groups have their ids,
                    // which the contact inserts below need.
                    currentGroups = GetGroupPhoneContact();
                    int cnt = 0;
                    contacts.Clear();
                    foreach (var item in ds.Tables["Contacts"].DefaultView)
                    {
                        DateTime dds = new DateTime(1301, 1, 1, 12, 0, 0, new PersianCalendar());
                        // Column 8 of an old contact is its group id in the old database, and
                        // oldGroups turns it into a group name.
                        string oldGroupName = (oldGroups.Where(P => P.id == Convert.ToInt32((item as DataRowView).Row.ItemArray[8]))).FirstOrDefault()?.groupname;
                        var matchingGroups =  currentGroups.Where(P => P.groupname == oldGroupName);
                      
                        // An old contact is imported only if its old group name matches a current
                        // group. Contacts whose group cannot be resolved are skipped.
                        if (matchingGroups.Any())
                        {
                            if ((item as DataRowView).Row.ItemArray[7].ToString() != "" && (item as DataRowView).Row.ItemArray[7].ToString()!=null)
                            {
                                // Column 7 is read as an eight-character Persian yyyyMMdd string.
                                // For example, "13650415" gives year 1365, month 4 and day 15. A
                                // shorter non-empty value makes Substring throw, which ends the
                                // whole import in the catch block.
                                dds = new DateTime(Convert.ToInt32((item as DataRowView).Row.ItemArray[7].ToString().Substring(0, 4)), Convert.ToInt32((item as DataRowView).Row.ItemArray[7].ToString().Substring(4, 2)), Convert.ToInt32((item as DataRowView).Row.ItemArray[7].ToString().Substring(6, 2)), 0, 0, 0, new FarsiLibrary.Utils.PersianCalendar());
                            }
                            // Contacts with an empty column 3 are skipped. A non-empty value must
                            // be numeric, because it goes through Convert.ToInt32.
                            if ((item as DataRowView).Row.ItemArray[3].ToString() != "")
                            {
                                contacts.Add(new csContact(false, Convert.ToInt32((item as DataRowView).Row.ItemArray[0]), cnt = cnt + 1, 1, currentGroups.Where(P => P.groupname == oldGroupName).FirstOrDefault().groupname, (item as DataRowView).Row.ItemArray[1].ToString(), Convert.ToInt32((item as DataRowView).Row.ItemArray[3]), (item as DataRowView).Row.ItemArray[9].ToString(), (item as DataRowView).Row.ItemArray[10].ToString(), (item as DataRowView).Row.ItemArray[2].ToString(), (item as DataRowView).Row.ItemArray[4].ToString(), (item as DataRowView).Row.ItemArray[5].ToString(), (item as DataRowView).Row.ItemArray[6].ToString(), dds, (item as DataRowView).Row.ItemArray[11].ToString(), (item as DataRowView).Row.ItemArray[12].ToString()));
                            }
                        }
                    }

                    // One command is reused for every contact. SetParameters clears the previous
                    // parameters on each pass.
                    OleDbCommand cmdM = new OleDbCommand();
                    cmdM.Connection = cons;

                    // All inserts run on one open connection with no transaction. If an insert
                    // fails, the rows inserted before it stay in the database.
                    cons.Open();
                    foreach (csContact a in contacts)
                    {
                        cmdM.CommandText =
                            			"Insert into Contact  (GroupId,FullName,Mahiat,WebSite,Email,Mob1,Mob2,Tell,Fax,BirthDate,PostalCode,Address) values (?,?,?,?,?,?,?,?,?,?,?,?) ";
                        // The group id is looked up again by name in the refreshed group list. The
                        // birth date is formatted while the thread is still in en-US.
                        SetParameters(cmdM,
                            currentGroups.Where(P => P.groupname == a.GroupName).FirstOrDefault().id, a.fullname, a.mahiat!=0?a.mahiat:0, a.website, a.email, a.mob1, a.mob2, a.tell, a.fax, a.birthdate.ToString("yyyy-MM-dd hh:mm tt"), a.postalcode, a.address);
                        cmdM.ExecuteNonQuery();
                    }
                    cons.Close();
                    MessageBox.Show("انتقال اطلاعات با موفقییت انجام شد");
                }
            }
            catch (Exception ex)
            {
                // Closes the shared connection and both import connections, whichever of them were
                // opened, before the error is shown.
                con.Close();
                contel.Close();
                cons.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                // Runs on success, on failure and on cancel, so the thread always returns to
                // PersianCulture.
                Thread.CurrentThread.CurrentCulture = new Classes.PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new Classes.PersianCulture();
            }
        }

        /// <summary>
        /// Reads all groups through its own local connection, taking id from the id column and the
        /// name from the FullName column. On any error it shows the message and returns an empty
        /// list, and the import then treats every old group as missing.
        /// </summary>
        private static List<csGroup> GetGroupPhoneContact()
        {
            try
            {
                List<csGroup> listGroup = new List<csGroup>();
                OleDbConnection con = new OleDbConnection(global::SendMessageProject.winLoginUserNamePass.connection);
                OleDbCommand cmd = new OleDbCommand("select * from [Group] ", con);
                con.Open();
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    csGroup a = new csGroup();
                    a.id = int.Parse(reader["id"].ToString());
                    a.groupname = reader["FullName"].ToString();
                    listGroup.Add(a);
                }
                reader.Close();
                con.Close();
                return listGroup;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
                return new List<csGroup>();
            }
        }
    }
}
