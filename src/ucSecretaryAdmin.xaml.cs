/*
 * Backs a form that creates or edits one admin secretary record in the SecretaryAdmin table
 * through OleDb. The constructor that is used sets flag: given a csSecretaryAdmin it is edit mode,
 * and UserControl_Loaded_1 fills the controls from that record; without one, the path box takes
 * the saved AsanPath setting. A folder picker accepts only a path below an asan6 folder, and
 * choosing the bank option lists that folder's banks as checkable csBandAdmin items.
 * btnSave_Click_1 packs the chosen option and text into Psw and the checked bank ids into BankId,
 * then runs an UPDATE or an INSERT depending on flag.
 */
using SendMessageProject.Classes;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Asan;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucSecretaryAdmin.xaml
    /// </summary>
    public partial class ucSecretaryAdmin : UserControl
    {
        /// <summary>
        /// True in edit mode and set only by the constructor that takes a record; the Loaded, save
        /// and help handlers branch on it.
        /// </summary>
        bool flag = false;
        List<csBandAdmin> lstBank = new List<csBandAdmin>();
        /// <summary>
        /// Record being edited; it stays null in new mode, so code that reaches it must first test
        /// flag.
        /// </summary>
        csSecretaryAdmin lstAdmin = null;
        /// <summary>
        /// One connection shared by both save paths; it is opened just before ExecuteNonQuery and
        /// closed afterwards, also in the catch.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        public ucSecretaryAdmin()
        {
            InitializeComponent();
            flag = false;
        }

        public ucSecretaryAdmin(csSecretaryAdmin _lstAdmin)
        {
            InitializeComponent();
            lstAdmin = _lstAdmin;
            flag = true;
        }

        private void rdbBank_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing is listed until a path exists; the path gets a trailing backslash before
                // the bank lookup.
                if (txtPath.Text != "" )
                {
                    var Banks= Asan.Reports.GetBankBalance(txtPath.Text+"\\");
                    lstBank.Clear();
                    foreach (Asan.Reports.BankBalanceType obj in Banks)
                    {
                        // Banks with an empty name are left out of the list.
                        if (obj.BankName != "")
                        {
                            // In new mode every bank starts checked and lstAdmin is never read,
                            // because !flag short-circuits. In edit mode a bank is checked when
                            // its id is in the comma-terminated BankId list, and the added leading
                            // comma stops partial hits: for example "3,17," becomes ",3,17,",
                            // which contains ",17," but not ",7,".
                            lstBank.Add(new csBandAdmin(obj.BankID.ToString(), obj.BankName, !flag || ("," + lstAdmin.BankId).Contains("," + obj.BankID + ",")));
                        }
                    }

                    // Clearing ItemsSource first makes the list box rebind, since the same
                    // refilled List instance is assigned again.
                    lstBankName.ItemsSource = null;
                    lstBankName.ItemsSource = lstBank;
                    lstBankName.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void rdbBank_Unchecked_1(object sender, RoutedEventArgs e)
        {
            lstBankName.Visibility = Visibility.Collapsed;
        }

        private void btnOpenDialog_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog openDlg = new System.Windows.Forms.FolderBrowserDialog();
                openDlg.ShowNewFolderButton = false;

                openDlg.ShowDialog();
                // A new dialog starts with an empty SelectedPath, so cancelling leaves it empty
                // and nothing changes.
                if (openDlg.SelectedPath != "")
                {
                    // The first test wants asan6 anywhere in the lowercased path; the second wants
                    // asan6 followed by a backslash, meaning a folder inside it. For example
                    // c:\asan6 fails the second test while c:\asan6\book1 passes.
                    if (Regex.IsMatch(openDlg.SelectedPath.ToLower(), @"(?:(asan6))"))
                    {
                        if (Regex.IsMatch(openDlg.SelectedPath.ToLower(), @"(?:(asan6\\))"))
                        {
                            txtPath.Text = openDlg.SelectedPath;
                        }
                        else
                        {
                            MessageBox.Show("لطفأ دفتر مورد نظر را انتخاب نمایید", "اخطار", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            // On a rejected choice the path reverts to the saved setting and the
                            // handler calls itself to reopen the dialog; this repeats until a
                            // valid folder is picked or the dialog is cancelled.
                            txtPath.Text = SendMessageProject.Properties.Settings.Default.AsanPath.ToString();
                            btnOpenDialog_Click_1(null, null);
                        }

                    }
                    else
                    {
                        MessageBox.Show("لطفأ مسیر آسان 6 را انتخاب نمایید مسیر معتبر نمی باشد", "اخطار", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        txtPath.Text = SendMessageProject.Properties.Settings.Default.AsanPath.ToString();
                        btnOpenDialog_Click_1(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void txtPath_Loaded_1(object sender, RoutedEventArgs e)
        {
            // In edit mode the path comes from the record in UserControl_Loaded_1 instead.
            if (flag == false)
                txtPath.Text = SendMessageProject.Properties.Settings.Default.AsanPath.ToString();
        }

        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if(flag==true)
                {
                    string BankId = "";
                    string FixedPass="";
                    // Psw stores the selected option as a prefix before the typed text, so the
                    // bank option with text 1234 gives "Bank:1234"; UserControl_Loaded_1 strips
                    // the same prefixes. With no option checked, Psw stays empty.
                    if((bool)rdbCash.IsChecked)
                    {
                            FixedPass = "Cash:" + txtFixedPass.Text;
                    }
                    else if((bool)rdbBank.IsChecked)
                    {
                        FixedPass = "Bank:" + txtFixedPass.Text;
                        // BankId collects the ids of the checked items, each followed by a comma,
                        // so banks 3 and 17 give "3,17,"; for the other options it stays empty.
                        if(lstBank.Count>0)
                        {
                            foreach (csBandAdmin obj in lstBankName.Items)
                            {
                                if (obj.Active==true)
                                {
                                    BankId = BankId + obj.BankId + ",";
                                }
                            }
                        }
                    }
                    else if((bool)rdbSellDay.IsChecked)
                    {
                        FixedPass = "SellDay:" + txtFixedPass.Text;
                    }
                    else if((bool)rdbPayCashDay.IsChecked)
                    {
                        FixedPass = "Pay:" + txtFixedPass.Text;
                    }
                    // OleDb binds ? placeholders by position, so the AddWithValue calls must
                    // follow the column order; the parameter names play no part in matching.
                    OleDbCommand cmd = new OleDbCommand("UPDATE [SecretaryAdmin] SET [Name]=?,[Active]=?,[Psw]=?,[BankId]=?,[AdminMob]=?,[AsanPath]=? where [id]=?", con);
                    cmd.Parameters.AddWithValue("@Name", txtSecretaryName.Text);
                    // Active is stored as 1 or 0.
                    cmd.Parameters.AddWithValue("@Active", ((bool)chkActive.IsChecked ? 1 : 0));
                    cmd.Parameters.AddWithValue("@Psw", FixedPass);
                    cmd.Parameters.AddWithValue("@BankId", BankId);
                    cmd.Parameters.AddWithValue("@AdminMob", txtAdminMob.Text);
                    cmd.Parameters.AddWithValue("@AsanPath", txtPath.Text);
                    // id goes last to match the placeholder in the WHERE clause.
                    cmd.Parameters.AddWithValue("@id", lstAdmin.id);
                    con.Open();
                    cmd.ExecuteNonQuery();
                    MessageBox.Show("تغییرات اعمال شد");
                    con.Close();
                }
                else
                {
                    // Same Psw and BankId packing as the edit branch.
                    string BankId = "";
                    string FixedPass = "";
                    if ((bool)rdbCash.IsChecked)
                    {
                        FixedPass = "Cash:" + txtFixedPass.Text;
                    }
                    else if ((bool)rdbBank.IsChecked)
                    {
                        FixedPass = "Bank:" + txtFixedPass.Text;
                        if(lstBank.Count>0)
                        {
                            foreach(csBandAdmin obj in lstBankName.Items)
                            {
                                if (obj.Active==true)
                                {
                                    BankId = BankId + obj.BankId + ",";
                                }
                            }
                        }
                    }
                    else if ((bool)rdbSellDay.IsChecked)
                    {
                        FixedPass = "SellDay:" + txtFixedPass.Text;
                    }
                    else if ((bool)rdbPayCashDay.IsChecked)
                    {
                        FixedPass = "Pay:" + txtFixedPass.Text;
                    }
                    OleDbCommand cmd = new OleDbCommand("Insert into [SecretaryAdmin]  ([Name],[Active],[Psw],[BankId],[AdminMob],[AsanPath]) values (?,?,?,?,?,?) ", con);
                    cmd.Parameters.AddWithValue("@Name", txtSecretaryName.Text);
                    cmd.Parameters.AddWithValue("@Active", ((bool)chkActive.IsChecked ? 1 : 0));
                    cmd.Parameters.AddWithValue("@Psw", FixedPass);
                    cmd.Parameters.AddWithValue("@BankId", BankId);
                    cmd.Parameters.AddWithValue("@AdminMob", txtAdminMob.Text);
                    cmd.Parameters.AddWithValue("@AsanPath", txtPath.Text);
                    con.Open();
                    cmd.ExecuteNonQuery();
                    MessageBox.Show("منشی هوشمند مدیر ثبت شد");
                    // After a new record is saved the form resets for the next entry: the mobile
                    // box gets its placeholder text back, the bank list is unbound and the cash
                    // option is selected.
                    txtAdminMob.Text = "شماره مدیر سیستم";
                    txtFixedPass.Text = "";
                    txtPath.Text = SendMessageProject.Properties.Settings.Default.AsanPath.ToString();
                    txtSecretaryName.Text = "";
                    lstBankName.ItemsSource = null;
                    rdbCash.IsChecked = true;
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // Closes the connection when the failure came after Open; closing an
                // OleDbConnection that is already closed does nothing.
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }


        private void txtAdminMob_GotFocus_1(object sender, RoutedEventArgs e)
        {
            // The mobile box uses this fixed text as a placeholder: it is removed on focus and
            // restored on leaving when the box is empty.
            if (txtAdminMob.Text == "شماره مدیر سیستم")
            {
                txtAdminMob.Text = "";
            }
        }

        private void txtAdminMob_LostFocus_1(object sender, RoutedEventArgs e)
        {
            if (txtAdminMob.Text == "")
            {
                txtAdminMob.Text = "شماره مدیر سیستم";
            }
        }

        private void txtAdminMob_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            EnabledMethod();
        }

        void EnabledMethod()
        {
            try
            {
                // Saving needs an all-digit mobile number and non-blank name and password text.
                // The placeholder text fails the digit test, so Save stays disabled until a real
                // number is typed. This is called from the three TextChanged handlers.
                if (Regex.IsMatch(txtAdminMob.Text, @"^\d+$") && txtSecretaryName.Text.Trim()!="" && txtFixedPass.Text.Trim()!="")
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
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void txtAdminMob_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            try
            {
                // Convert.ToInt32 throws on any non-numeric input text, and marking the event
                // handled then drops that keystroke.
                Convert.ToInt32(e.Text);
            }
            catch { e.Handled = true; }
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if(flag==true)
                {
                    txtAdminMob.Text = lstAdmin.AdminTell;
                    // The Psw prefix picks the option, and Substring removes exactly the prefix
                    // length: 5 for Bank: and Cash:, 8 for SellDay:, 4 for Pay:.
                    if (lstAdmin.Psw.StartsWith("Bank:"))
                    {
                        rdbBank.IsChecked = true;
                        txtFixedPass.Text =lstAdmin.Psw.Substring(5);
                        // Splitting the comma-terminated list leaves an empty last element, which
                        // the loop below skips.
                        string[] arr = lstAdmin.BankId.Split(',');
                        // Banks are listed from the record's own path and all start unchecked;
                        // each one whose id appears in the saved list is then set active.
                        var Banks = Asan.BankName.GetBankNames(lstAdmin.Path + "\\");
                        lstBank.Clear();
                        foreach (Asan.BankName obj in Banks)
                        {
                            if (obj.Bank_Name != "")
                            {
                                lstBank.Add(new csBandAdmin(obj.ID.ToString(), obj.Bank_Name, false));
                            }
                        }
                        lstBankName.ItemsSource = null;
                        lstBankName.ItemsSource = lstBank;

                        // The condition !(i > arr.Length - 1) is the same as i < arr.Length.
                        for (int i = 0; !(i > arr.Length - 1); i++)
                        {
                            if (arr[i] != "")
                            {
                                foreach (csBandAdmin obj in lstBankName.Items)
                                {
                                    if (obj.BankId == arr[i])
                                    {
                                        obj.Active = true;
                                    }
                                }
                            }
                        }
                        lstBankName.Visibility = Visibility.Visible;

                    }
                    else if (lstAdmin.Psw.StartsWith("Cash:"))
                    {
                        rdbCash.IsChecked = true;
                        txtFixedPass.Text = lstAdmin.Psw.Substring(5);
                    }
                    else if (lstAdmin.Psw.StartsWith("SellDay:"))
                    {
                        rdbSellDay.IsChecked = true;
                        txtFixedPass.Text = lstAdmin.Psw.Substring(8);
                    }
                    else if (lstAdmin.Psw.StartsWith("Pay:"))
                    {
                        rdbPayCashDay.IsChecked = true;
                        txtFixedPass.Text = lstAdmin.Psw.Substring(4);
                    }
                    // A Psw with none of the four prefixes leaves the option and password boxes
                    // untouched, but the path, name and active flag are still filled.
                    txtPath.Text = lstAdmin.Path;
                    txtSecretaryName.Text = lstAdmin.SecretaryName;
                    chkActive.IsChecked = lstAdmin.Active;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Hover swaps the small open icon for the large one, and MouseLeave reverses it.
        /// </summary>
        private void btnOpenDialog_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalOpen.Visibility = Visibility.Collapsed;
            imgLargeOpen.Visibility = Visibility.Visible;
        }

        private void btnOpenDialog_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalOpen.Visibility = Visibility.Visible;
            imgLargeOpen.Visibility = Visibility.Collapsed;
        }

        private void btnSave_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Hover shows the alternate save image, and MouseLeave restores the first one.
            imgLeaveSave.Visibility = Visibility.Collapsed;
            imgMoveSave.Visibility = Visibility.Visible;
        }

        private void btnSave_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgLeaveSave.Visibility = Visibility.Visible;
            imgMoveSave.Visibility = Visibility.Collapsed;
        }

        private void txtSecretaryName_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            EnabledMethod();
        }

        private void txtFixedPass_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            EnabledMethod();
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            // Edit and new mode open different tutorial videos from the Help folder under
            // winLoginUserNamePass.Direct; a missing file shows a message instead of the Help
            // window.
            if(flag==true)
            {
                if (System.IO.File.Exists(winLoginUserNamePass.Direct + @"\Help\EditAdminSecretary.exe"))
                {
                    Help win = new Help("فیلم آموزشی ویرایش منشی هوشمند مدیر", "EditAdminSecretary.exe");
                    win.ShowDialog();
                }
                else
                { MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا"); }
            }
            else
            {
                if (System.IO.File.Exists(winLoginUserNamePass.Direct + @"\Help\CreateNewAdminSecretary.exe"))
                {
                    Help win = new Help("فیلم آموزشی ساخت منشی هوشمند مدیر", "CreateNewAdminSecretary.exe");
                    win.ShowDialog();
                }
                else
                { MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا"); }
            }
        }

        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Hover swaps the small help icon for the large one, and MouseLeave reverses it.
            imgSmalHelp.Visibility = Visibility.Collapsed;
            imgLargeHelp.Visibility = Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Visible;
            imgLargeHelp.Visibility = Visibility.Collapsed;
        }
    }
}
