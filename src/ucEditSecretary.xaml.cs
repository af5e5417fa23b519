/*
 * A WPF user control for editing one stored secretary record. It shows the record's name, answer
 * message, active flag and password mode, then writes them back to the Secretary table with a
 * parameterized OLE DB UPDATE. The constructor that takes a csecretary stores the record, and the
 * Loaded handler copies its fields into the controls. The password mode is kept as one string in
 * psw: either a fixed keyword such as "Mob" or "Email", or a "StaticAll:" or "Static:" prefix
 * followed by free text. The Loaded handler reads that encoding and the save handler builds it
 * again.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data.OleDb;
using SendMessageProject.Classes;


namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucEditSecretary.xaml
    /// </summary>
    public partial class ucEditSecretary : UserControl
    {
        /// <summary>
        /// Built from the shared login connection string and left closed; only the save handler
        /// opens it, and it closes it on success and in the catch block.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        #region ucEditSecretary
        public ucEditSecretary()
        {
            InitializeComponent();

        }
        #endregion ucEditSecretary

        #region ucEditSecretary
        /// <summary>
        /// The record under edit. Only the constructor that takes a csecretary sets it; the Loaded
        /// and fixed-text handlers read it.
        /// </summary>
        private csecretary lstEditSecretary;

        public ucEditSecretary(csecretary _lstEditSecretary)
        {
            lstEditSecretary = _lstEditSecretary;

            InitializeComponent();
        }
        #endregion

        #region rdbFixedTextPass_Checked
        /// <summary>
        /// Shows the fixed-password panel and fills it from psw. Example: "StaticAll:1234" has
        /// length 14 and its first 10 characters match, so the text box gets "1234" and the reply
        /// box is checked. "Static:abc" has length 10, fails the 10-character test and matches the
        /// 7-character prefix, so the box gets "abc" and reply is unchecked. A psw shorter than 10
        /// characters leaves both controls unchanged.
        /// </summary>
        private void rdbFixedTextPass_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                stpReplyMessage.Visibility = System.Windows.Visibility.Visible;
                lblFixedpass.Visibility = System.Windows.Visibility.Visible;
                txtFixedPass.Visibility = System.Windows.Visibility.Visible;

                // When Loaded checks rdbFixedTextPass, this handler runs as well and parses the
                // same psw a second time. Note that this test is >= 10, while the Loaded handler
                // uses > 10.
                if (lstEditSecretary.psw.Length >= 10)
                    if (lstEditSecretary.psw.Substring(0, 10) == "StaticAll:")
                    {
                        txtFixedPass.Text = lstEditSecretary.psw.Substring(10);
                        chkReplyMessage.IsChecked = true;
                    }
                    else if (lstEditSecretary.psw.Substring(0, 7) == "Static:")
                    {
                        txtFixedPass.Text = lstEditSecretary.psw.Substring(7);
                        chkReplyMessage.IsChecked = false;
                    }
            }
            catch (Exception ex)
            {
                // Any exception goes to a message box that shows a numbered code and the exception
                // text; the same pattern is used in the other handlers.
                MessageBox.Show("خطای شماره 101002012" + ex, "خطا");
            }
        }
        #endregion
        #region rdbFixedTextPass_Unchecked
        /// <summary>
        /// Hidden rather than Collapsed, so the panel keeps its layout space when another password
        /// mode is chosen.
        /// </summary>
        private void rdbFixedTextPass_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                stpReplyMessage.Visibility = System.Windows.Visibility.Hidden;
                lblFixedpass.Visibility = System.Windows.Visibility.Hidden;
                txtFixedPass.Visibility = System.Windows.Visibility.Hidden;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002013" + ex, "خطا");
            }
        }
        #endregion

        #region Message
        /// <summary>
        /// Return inserts a carriage return at the caret, then moves the caret one place forward.
        /// Example: with the caret at 5, "\r" goes in at index 5 and the caret ends at 6.
        /// </summary>
        private void txtNewMessage_KeyDown_1(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    int index = txtNewMessage.CaretIndex;
                    txtNewMessage.Text = txtNewMessage.Text.Insert(index, "\r");
                    txtNewMessage.CaretIndex = index + 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002014" + ex, "خطا");
            }
        }
       #endregion

        #region UserControl_Loaded_1
        /// <summary>
        /// Maps the stored psw keyword to the matching radio button. Any value that is not a known
        /// keyword is treated as fixed text.
        /// </summary>
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                txtSecretaryName.Text = lstEditSecretary.name;
                switch (lstEditSecretary.psw)
                {
                    case "No":
                        rdbNonePass.IsChecked = true;
                        break;
                    case "Mob":
                        rdbMob1Pass.IsChecked = true;
                        break;
                    case "Fax":
                        rdbFaxPass.IsChecked = true;
                        break;
                    case "NationalCode":
                        rdbMelliCodePass.IsChecked = true;
                        break;
                    case "Email":
                        rdbEmailPass.IsChecked = true;
                        break;
                    case "PostalCode":
                        rdbPostalCodPass.IsChecked = true;
                        break;
                    case "Product":
                        rdbSecretaryProductPass.IsChecked = true;
                        break;
                    case "PersonCode":
                        rdbSecretaryPersonCode.IsChecked = true;
                        break;
                    default:
                        rdbFixedTextPass.IsChecked = true;

                        // The prefix is split off here as well as in the Checked handler, so the
                        // fixed-text box and reply box end up set whichever runs last.
                        if (lstEditSecretary.psw.Length > 10 && lstEditSecretary.psw.Substring(0, 10) == "StaticAll:")
                        {
                            txtFixedPass.Text = lstEditSecretary.psw.Substring(10);
                            chkReplyMessage.IsChecked = true;
                        }
                        else if (lstEditSecretary.psw.Substring(0, 7) == "Static:")
                        {
                            txtFixedPass.Text = lstEditSecretary.psw.Substring(7);
                            chkReplyMessage.IsChecked = false;
                        }
                        break;
                }
                // These fields are set after the switch, so they are filled even when the
                // fixed-text branch finds no known prefix.
                txtNewMessage.Text = lstEditSecretary.answermessage;
                chkAuto.IsChecked = lstEditSecretary.active;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002015" + ex, "خطا");
            }

        }
        #endregion

        #region btnSave_Click_1
        /// <summary>
        /// Rebuilds the psw string from the radio buttons and writes all four fields to the row
        /// whose id matches the record being edited.
        /// </summary>
        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                string Psw = "";
                // The order of the checks decides the result. Fixed text with reply checked
                // becomes "StaticAll:" before PersonCode is tested. The last else stores "Static:"
                // plus the text for fixed text without reply, and also when no earlier button
                // matched.
                if (rdbNonePass.IsChecked.Value == true)
                {
                    Psw = "No";
                }
                else if (rdbMelliCodePass.IsChecked.Value == true)
                {
                    Psw = "NationalCode";
                }
                else if (rdbMob1Pass.IsChecked.Value == true)
                {
                    Psw = "Mob";
                }
                else if (rdbPostalCodPass.IsChecked.Value == true)
                {
                    Psw = "PostalCode";
                }
                else if (rdbSecretaryProductPass.IsChecked.Value == true)
                {
                    Psw = "Product";
                }
                else if (rdbEmailPass.IsChecked.Value == true)
                {
                    Psw = "Email";
                }
                else if (rdbFaxPass.IsChecked.Value == true)
                {
                    Psw = "Fax";
                }
                else if (rdbFixedTextPass.IsChecked.Value == true && chkReplyMessage.IsChecked.Value == true)
                {
                    Psw = "StaticAll:" + txtFixedPass.Text;
                }
                else if (rdbSecretaryPersonCode.IsChecked.Value == true)
                {
                    Psw = "PersonCode";
                }
                else
                {
                    Psw = "Static:" + txtFixedPass.Text;
                }

                // OLE DB binds "?" placeholders by position, not by name, so the four AddWithValue
                // calls below must stay in the same order as Name, AnswerMSG, Active, Psw. The id
                // is written into the SQL text rather than passed as a parameter.
                OleDbCommand Cmd = new OleDbCommand(String.Format("UPDATE [Secretary] SET Name=?,AnswerMSG=?,Active=?,Psw=? where id={0}", lstEditSecretary.id), con);
                Cmd.Parameters.AddWithValue("@Name", txtSecretaryName.Text);
                Cmd.Parameters.AddWithValue("@AnswerMSG", txtNewMessage.Text);
                // Active is stored as the string "1" or "0".
                Cmd.Parameters.AddWithValue("@Active", chkAuto.IsChecked.Value ? "1" : "0");
                Cmd.Parameters.AddWithValue("@Psw", Psw);
                con.Open();
                Cmd.ExecuteNonQuery();
                // The confirmation box is shown while the connection is still open; the connection
                // closes after the user dismisses it.
                MessageBox.Show("تغییرات اعمال شد");
                con.Close();

            }
            catch (Exception ex)
            {
                // Closes the connection if the failure happened after Open.
                con.Close();

                MessageBox.Show("خطای شماره 101002016" + ex, "خطا");
            }
        }

        #endregion
        #region btnSave_MouseEnter_1
        /// <summary>
        /// Swaps the save button's hover image in; MouseLeave swaps it back.
        /// </summary>
        private void btnSave_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMoveSave.Visibility = System.Windows.Visibility.Visible;
            imgLeaveSave.Visibility = System.Windows.Visibility.Hidden;
        }
        #endregion btnSave_MouseEnter

        #region btnSave_MouseLeave_1
        private void btnSave_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMoveSave.Visibility = System.Windows.Visibility.Hidden;
            imgLeaveSave.Visibility = System.Windows.Visibility.Visible;
        }
        #endregion

        #region btnHelp_Click_1
        /// <summary>
        /// Opens the tutorial in a modal Help window only if the named file exists in the Help
        /// folder under winLoginUserNamePass.Direct; otherwise it shows an error box.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            if (File.Exists(winLoginUserNamePass.Direct + @"\" + "Help" + @"\" + "EditSecretary.exe"))
            {
                Help help = new Help("فیلم آموزشی اصلاح منشی هوشمند", "EditSecretary.exe");
                help.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }
        #endregion

        #region btnHelp_MouseEnter_1
        /// <summary>
        /// Shows the large help image on hover; MouseLeave restores the small one.
        /// </summary>
        private void btnHelp_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Hidden;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }
        #endregion

        #region btnHelp_MouseLeave_1
        private void btnHelp_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Hidden;
        }
        #endregion
    }
}
