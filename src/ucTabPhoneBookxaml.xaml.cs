/*
 * Edits one phone-book contact. On load it copies the passed contact's fields into the form, fills
 * the group combo box from the [Group] table and selects the contact's group. On save it writes
 * the form back with a parameterized UPDATE of the [Contact] row that matches the contact's id.
 * The man, woman and company radio buttons keep a prefixed display name in txtFullName and swap
 * the user icon, while txtName holds the bare name that is saved. All database work shares the one
 * connection field, and the thread culture is switched between Persian and en-US around the save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Data.OleDb;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using SendMessageProject.Classes;
using System.Threading;
using System.Globalization;
using Telerik.Windows.Controls;
using System.IO;
using FarsiLibrary.Utils;
using System.Timers;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucTabPhoneBookxaml.xaml
    /// </summary>
    public partial class ucTabPhoneBookxaml : UserControl
    {
        /// <summary>
        /// Shared by the combo load and the save. Only the save opens and closes it explicitly,
        /// because the data adapter opens and closes a closed connection by itself.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        csContact contact;
        Telerik.Windows.Controls.RadTreeView radtreeGroup;
        /// <summary>
        /// Rebuilt from the database each time the combo box loads. The combo items carry the same
        /// ids, as strings, in their Tag.
        /// </summary>
        List<csGroup> listGroupTell = new List<csGroup>();

        /// <summary>
        /// Set true once the woman or company icon has been shown. Checking the man option swaps
        /// the icon back only after another option changed it; otherwise the man handler leaves the
        /// image alone.
        /// </summary>
        bool flag = false;

        public ucTabPhoneBookxaml()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fields are stored before InitializeComponent. The parameterless constructor leaves
        /// contact null, so loading would then end in the catch.
        /// </summary>
        public ucTabPhoneBookxaml(csContact _contact, Telerik.Windows.Controls.RadTreeView _radtreeGroup) 
        {
            contact = _contact;
            radtreeGroup = _radtreeGroup;
            InitializeComponent();
        }

        /// <summary>
        /// Copies the contact into the form. A null contact throws on the first field read, and the
        /// catch then shows the error number followed by the exception text.
        /// </summary>
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            //رویداد لود یوزر کنترل
            try
            {
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();

                txtFullName.Text = contact.fullname;//جایگزینی مشخصات موجود در دیتابیس

                // Checking a radio here raises its Checked handler while txtName is still empty,
                // so that handler leaves txtFullName as read. A value matching no case checks no
                // radio and leaves txtName empty.
                switch (contact.mahiat)
                {
                    case (int)en_mahiat.مرد:
                        {
                            rdbMale.IsChecked = true;
                            // Setting txtName raises txtName_TextChanged, which rebuilds
                            // txtFullName with the checked option's prefix. For a stored name Ali
                            // with the man option, the display becomes the man prefix followed by
                            // Ali, while txtName keeps Ali for saving. The other two cases work
                            // the same way.
                            txtName.Text = txtFullName.Text;
                            break;
                        }
                    case (int)en_mahiat.زن:
                        {
                            rdbFemale.IsChecked = true;
                            txtName.Text = txtFullName.Text;
                            break;
                        }
                    case (int)en_mahiat.شرکت:
                        {
                            rdbCompany.IsChecked = true;
                            txtName.Text = txtFullName.Text;
                            break;
                        }
                }
                txtWeb.Text = contact.website;
                txtMob.Text = contact.mob1;
                txtMob2.Text = contact.mob2;
                txtTell.Text = contact.tell;
                txtFax.Text = contact.fax;
                // The stored birth date goes straight to the picker. If the picker is cleared, the
                // save writes a fixed Persian date instead of null.
                dtpBirthDate.SelectedDateTime = contact.birthdate;
                txtEmail.Text = contact.email;
                txtPostalCode.Text = contact.postalcode;
                txtAdreess.Text = contact.address;
            }
            catch (Exception er)
            {
                MessageBox.Show("خطای شماره 101003017" + er, "خطا");
            }
        }
        
        /// <summary>
        /// Reloads every group on each Loaded event, clearing old items first so that a repeated
        /// load does not duplicate them. It then selects the item whose Tag equals the contact's
        /// group id.
        /// </summary>
        private void cmbGroupName_Loaded_1(object sender, RoutedEventArgs e)//رویداد لود کمبو باکس
        {
            try
            {
                 DataSet ds = new DataSet();
                 OleDbDataAdapter oda = new OleDbDataAdapter("select * from  [Group]", con);
                 oda.Fill(ds, "[Group]");

                 cmbGroupName.Items.Clear();
                listGroupTell = new List<csGroup>();
                
                int count = 0;
                foreach (var item in ds.Tables["[Group]"].DefaultView)//پر کردن لیست گروه از طریق دیتابیس
                {
                    // Column 0 of each row is taken as the id and column 1 as the name. count
                    // gives each group its 1-based position, so three rows get 1, 2 and 3.
                    listGroupTell.Add(new csGroup(Convert.ToInt32((item as DataRowView).Row.ItemArray[0]), count = count + 1, (item as DataRowView).Row.ItemArray[1].ToString(), null));
                }

                foreach (var item in listGroupTell)//بر کردن کمبوباکس
                {
                    cmbGroupName.Items.Add(new ComboBoxItem() { Content = item.groupname, Tag = item.id.ToString() });
                }
                // Each matching item is selected in turn, so with duplicate ids the last one wins.
                // If none matches, the selection stays empty and a later save ends in its catch
                // when it reads the Tag.
                foreach (ComboBoxItem item in cmbGroupName.Items)
                { if (Convert.ToInt32(item.Tag) == contact.groupid) { cmbGroupName.SelectedItem = item; } }//انتخاب آیتم مورد نظر برای کمبوباکس
            }
            catch (Exception er)
            {
                MessageBox.Show("خطای شماره 101003018" + er, "خطا");
            }
        }

        /// <summary>
        /// Rebuilds the display name on every text change from the checked option's prefix and
        /// txtName. With no option checked, txtFullName is left unchanged.
        /// </summary>
        private void txtName_TextChanged_1(object sender, TextChangedEventArgs e)
        {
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
            catch (Exception er)
            {
                MessageBox.Show("خطای شماره 101003019" + er, "خطا");
            }
        }       

        private void rdbMale_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The prefix is applied only when a name exists, so an empty txtName leaves
                // txtFullName untouched.
                if (txtName.Text != "")
                {
                    txtFullName.Text = "آقای " + txtName.Text;
                }
                if (flag == true)
                {
                    // Restores the man icon and clears flag, so another check of the man option
                    // does not reload the image.
                    imgUser.Source = new BitmapImage(new Uri("pack://application:,,,/Icon/1375118896_user_male.png"));
                    flag = false;
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("خطای شماره 101003020" + er, "خطا");
            }
        }

        private void rdbFemale_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtName.Text != "")
                {
                    txtFullName.Text = "خانم  " + txtName.Text;
                }
                // The icon is always replaced here, and flag tells the man handler that it must
                // swap the icon back.
                imgUser.Source = new BitmapImage(new Uri("pack://application:,,,/Icon/1375271277_Muslim_Female.png"));
                flag = true;
            }
            catch (Exception er)
            {
                MessageBox.Show("خطای شماره 101003021" + er, "خطا");
            }
        }

        private void rdbCompany_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtName.Text != "")
                {
                    txtFullName.Text = "شرکت  " + txtName.Text;
                }
                imgUser.Source = new BitmapImage(new Uri("pack://application:,,,/Icon/1375119101_agency.png"));
                flag = true;
            }
            catch (Exception er)
            {
                MessageBox.Show("خطای شماره 101003022" + er, "خطا");
            }
        }

        private void cmbGroupName_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
 
        }

        /// <summary>
        /// Gathers the form into a positional UPDATE and runs it. Both the success path and the
        /// failure path close the connection and return the thread to the Persian culture.
        /// </summary>
        private void btnSave_Click_1(object sender, RoutedEventArgs e)//ذخیره تغییرات دفترتلفن
        {
            try
            {
                // The en-US culture makes the date string below use the Gregorian calendar and
                // AM/PM designators, instead of the Persian culture set on load.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                int mahiat = 0;

                // If neither man nor woman is checked, the kind falls through to company.
                if (rdbMale.IsChecked.Value) { mahiat = (int)en_mahiat.مرد; }
                else if (rdbFemale.IsChecked.Value) { mahiat = (int)en_mahiat.زن; }
                else { mahiat = (int)en_mahiat.شرکت; }

                string sqlTime;
                if (dtpBirthDate.SelectedDateTime != null)
                {
                    // hh together with tt gives a 12-hour clock. For example, half past two in the
                    // afternoon is written as 02:30 PM after the date part.
                    sqlTime = dtpBirthDate.SelectedDateTime.Value.ToString("yyyy-MM-dd hh:mm tt");
                }
                else
                {
                    // A cleared picker saves Persian year 1301, month 1, day 1, converted to its
                    // Gregorian DateTime and formatted the same way as a chosen date.
                    sqlTime = new DateTime(1301, 1, 1, new System.Globalization.PersianCalendar()).ToString("yyyy-MM-dd hh:mm tt");
                }
                // OleDb binds ? placeholders by position, not by name, so the AddWithValue calls
                // below must stay in this order, with the id last for the where clause.
                OleDbCommand cmd = new OleDbCommand("UPDATE [Contact] SET GroupId=?,FullName=?,Mahiat=?,WebSite=?,Email=?,Mob1=?,Mob2=?,Tell=?,Fax=?,BirthDate=?,PostalCode=?,Address=? where id=?", con);
                // If no group is selected, the as cast gives null and reading Tag throws. The
                // catch then reports the error without updating.
                cmd.Parameters.AddWithValue("@GroupId", Convert.ToInt32((cmbGroupName.SelectedItem as ComboBoxItem).Tag));
                // The bare name from txtName is saved here, not the prefixed txtFullName text.
                cmd.Parameters.AddWithValue("@FullName", txtName.Text);
                cmd.Parameters.AddWithValue("@Mahiat", mahiat);
                cmd.Parameters.AddWithValue("@WebSite", txtWeb.Text);
                cmd.Parameters.AddWithValue("@Email", txtEmail.Text);
                cmd.Parameters.AddWithValue("@Mob1", txtMob.Text);
                cmd.Parameters.AddWithValue("@Mob2", txtMob2.Text);
                cmd.Parameters.AddWithValue("@Tell", txtTell.Text);
                cmd.Parameters.AddWithValue("@Fax", txtFax.Text);
                cmd.Parameters.AddWithValue("@BirthDate", sqlTime);
                cmd.Parameters.AddWithValue("@PostalCode", txtPostalCode.Text);
                cmd.Parameters.AddWithValue("@Address", txtAdreess.Text);
                cmd.Parameters.AddWithValue("@id", contact.id);
                con.Open();
                cmd.ExecuteNonQuery();
                MessageBox.Show("تغییرات اعمال شد");
                con.Close();
                // The Persian culture is put back after the update, and in the catch on failure.
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
            }
            catch (Exception er)
            {
                // Closing here covers a failure that happens after Open. Closing an already closed
                // connection does nothing.
                con.Close();
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                MessageBox.Show("خطای شماره 101003023" + er, "خطا");
            }
        }

        /// <summary>
        /// Shows the large icon while the pointer is over the button. MouseLeave swaps back, so the
        /// two handlers must stay paired.
        /// </summary>
        private void btnSave_MouseEnter_1(object sender, MouseEventArgs e)
        {
            //این بخش مربوط به تغییر آیکن دکمه ذخیره تغییرات( اختصاصی ) می باشد
            imgSmalSave.Visibility = System.Windows.Visibility.Hidden;
            imgLargeSave.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnSave_MouseLeave_1(object sender, MouseEventArgs e)
        {
            //این بخش مربوط به تغییر آیکن دکمه ذخیره تغییرات( اختصاصی ) می باشد
            imgSmalSave.Visibility = System.Windows.Visibility.Visible;
            imgLargeSave.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Each piece of typed text must parse as an integer. A digit such as 5 passes, while a
        /// letter or a lone minus sign makes Convert throw, and Handled then blocks that input.
        /// </summary>
        private void txtMob_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            //با این بخش مجاز به وارد کردن عدد می باشیم
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same digit-only rule as the first mobile box.
        /// </summary>
        private void txtMob2_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            //با این بخش مجاز به وارد کردن عدد می باشیم
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same digit-only rule for the phone box.
        /// </summary>
        private void txtTell_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            //با این بخش مجاز به وارد کردن عدد می باشیم
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Same digit-only rule for the fax box.
        /// </summary>
        private void txtFax_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            //با این بخش مجاز به وارد کردن عدد می باشیم
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same digit-only rule for the postal code box.
        /// </summary>
        private void txtPostalCode_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            //با این بخش مجاز به وارد کردن عدد می باشیم
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opens the help video dialog modally only when its executable exists in the Help folder
        /// under the path in winLoginUserNamePass.Direct. Otherwise it shows a missing-file
        /// message.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            //رویداد کلیک دکمه راهنما
            if (File.Exists(winLoginUserNamePass.Direct + "\\Help\\EditPhoneBookPrivate.exe"))
            {
                Help h = new Help("فیلم آموزشی اصلاح دفتر تلفن اختصاصی", "EditPhoneBookPrivate.exe");
                h.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

        /// <summary>
        /// Same hover swap as the save button, applied to the help icons.
        /// </summary>
        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            //رخدادهای مربوط به دکمه راهنما
            imgSmalHelp.Visibility = System.Windows.Visibility.Hidden;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            //رخدادهای مربوط به دکمه راهنما
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Hidden;
        }
    }
}
