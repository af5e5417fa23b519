/*
 * Creates a new row in the Secretary table through an OleDb connection built from
 * winLoginUserNamePass.connection, and saves the timer settings for automatic message reading. The
 * radio-button and text-change handlers enable btnSave only when a name is entered and, for the
 * fixed-text password option, a fixed password as well. btnSave_Click_1 calls SaveSecretaryMethod
 * and clears the form only when that call returns true. btnTimeRead_Click_1 writes application
 * settings and stops or restarts the static timer on MainWindow. The remaining handlers swap hover
 * images or open modal dialogs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data.OleDb;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucNewSecretary.xaml
    /// </summary>
    public partial class ucNewSecretary : UserControl
    {
        /// <summary>
        /// One connection serves the whole control; SaveSecretaryMethod opens it only for the
        /// insert and closes it on both success and failure.
        /// </summary>
        private OleDbConnection con;
        public ucNewSecretary()
        {
            InitializeComponent();
            con = new OleDbConnection(winLoginUserNamePass.connection);
        }

        

        /// <summary>
        /// Shows the fixed-password inputs and only ever disables save, when the name or the fixed
        /// password is empty; if both are filled the enabled state is left as it was.
        /// </summary>
        private void rdbFixedTextPass_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                stpReplyMessage.Visibility = Visibility.Visible;
                lblFixedpass.Visibility = Visibility.Visible;
                txtFixedPass.Visibility = Visibility.Visible;
                if (txtSecretaryName.Text == "" || txtFixedPass.Text == "")
                    btnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002001" + ex, "خطا");
            }
        }

        /// <summary>
        /// With the fixed option off, no fixed password is required, so a non-empty name is enough
        /// to enable save; this handler never disables it.
        /// </summary>
        private void rdbFixedTextPass_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                stpReplyMessage.Visibility = Visibility.Hidden;
                lblFixedpass.Visibility = Visibility.Hidden;
                txtFixedPass.Visibility = Visibility.Hidden;
                if (txtSecretaryName.Text != "" )
                {
                    btnSave.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002002" + ex, "خطا");
            }
        }

        /// <summary>
        /// Enter inserts "\r" at the caret and then sets the caret one past it. For example, caret
        /// 3 in "abcdef" gives "abc\rdef" with the caret at 4.
        /// </summary>
        private void txtNewMessage_KeyDown_1(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    int p = txtNewMessage.CaretIndex;
                    txtNewMessage.Text = txtNewMessage.Text.Insert(p, "\r");
                    txtNewMessage.CaretIndex = p + 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002003" + ex, "خطا");
            }
        }

        private void txtSecretaryName_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // IsChecked is a nullable bool, so "!= true" treats both unchecked and null as not
                // requiring a fixed password.
                if (txtSecretaryName.Text != "" && (rdbFixedTextPass.IsChecked != true || txtFixedPass.Text != ""))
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
                MessageBox.Show("خطای شماره 101002004" + ex, "خطا");
            }
        }

        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The form is reset only after a successful insert. Clearing txtSecretaryName
                // fires its TextChanged handler, which disables save again.
                if (!SaveSecretaryMethod())
                    return;
                txtNewMessage.Text = "";
                txtFixedPass.Text = "";
                txtSecretaryName.Text = "";
                chkReplyMessage.IsChecked = false;
                // Puts the password option back to none for the next entry.
                rdbNonePass.IsChecked = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002005" + ex, "خطا");
            }
        }
        /// <summary>
        /// Turns the selected password option into the Psw string. The first checked button in this
        /// order wins. The fixed-text option gives "StaticAll:" plus the text only when
        /// chkReplyMessage is also checked. Otherwise it falls past the PersonCode test to the
        /// final else. For example, fixed text "1234" with reply unchecked and PersonCode unchecked
        /// stores "Static:1234". A null IsChecked makes .Value throw, which lands in the catch and
        /// returns false.
        /// </summary>
        private bool SaveSecretaryMethod()
        {
            try
            {
                string Password = "";
                if (rdbNonePass.IsChecked.Value)
                {
                    Password = "No";
                }
                else if (rdbMelliCodePass.IsChecked.Value)
                {
                    Password = "NationalCode";
                }
                else if (rdbMob1Pass.IsChecked.Value)
                {
                    Password = "Mob";
                }
                else if (rdbPostalCodPass.IsChecked.Value)
                {
                    Password = "PostalCode";
                }
                else if (rdbSecretaryProductPass.IsChecked.Value)
                {
                    Password = "Product";
                }
                else if (rdbEmailPass.IsChecked.Value)
                {
                    Password = "Email";
                }
                else if (rdbFaxPass.IsChecked.Value)
                {
                    Password = "Fax";
                }
                else if (rdbFixedTextPass.IsChecked.Value && chkReplyMessage.IsChecked.Value)
                {
                    Password = "StaticAll:" + txtFixedPass.Text;
                }
                else if (rdbSecretaryPersonCode.IsChecked.Value)
                {
                    Password = "PersonCode";
                }
                else
                {
                    Password = "Static:" + txtFixedPass.Text;
                }

                // OleDb binds "?" placeholders by position, so the four parameters must be added
                // in column order; their names are not used for matching.
                OleDbCommand cmd = new OleDbCommand("Insert into Secretary  (Name,AnswerMSG,Active,Psw) values (?,?,?,?) ", con);
                cmd.Parameters.AddWithValue("@Name", txtSecretaryName.Text);
                cmd.Parameters.AddWithValue("@AnswerMSG", txtNewMessage.Text);
                // Active is stored as the string "1" or "0".
                cmd.Parameters.AddWithValue("@Active", (chkActive.IsChecked.Value ? 1 : 0).ToString());
                cmd.Parameters.AddWithValue("@Psw", Password);
                // Opened just before execution so the connection is held only for this insert.
                con.Open();

                cmd.ExecuteNonQuery();
                MessageBox.Show("منشی هوشمند ثبت شد");
                con.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Errors are shown here and false is returned, so btnSave_Click_1 keeps the form.
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
                return false;
            }
        }

        /// <summary>
        /// Opens the path window modally; control returns here only after it closes.
        /// </summary>
        private void btnAsanPath_Click_1(object sender, RoutedEventArgs e)
        {
            winGartevelPath win = new winGartevelPath();
            win.ShowDialog();
        }

        /// <summary>
        /// The enabled state of txtTime is the flag btnTimeRead_Click_1 reads to choose between
        /// automatic reading and stopping the timer.
        /// </summary>
        private void chkAutoRead_Checked_1(object sender, RoutedEventArgs e)
        {
            txtTime.IsEnabled = true;
        }

        private void chkAutoRead_Unchecked_1(object sender, RoutedEventArgs e)
        {
            txtTime.IsEnabled = false;
        }

        /// <summary>
        /// Unlike the name handler, this requires both fields whatever password option is selected.
        /// </summary>
        private void txtFixedPass_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (txtFixedPass.Text != "" && txtSecretaryName.Text != "")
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
                MessageBox.Show("خطای شماره 101002006" + ex, "خطا");
            }
        }

        /// <summary>
        /// Fills the time value and the auto checkbox from the saved application settings when the
        /// control loads.
        /// </summary>
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            txtTime.Value = Convert.ToDecimal(Properties.Settings.Default.RepeatTime);
            chkAuto.IsChecked = Properties.Settings.Default.AutoGetReciveMessage;
        }

        /// <summary>
        /// When txtTime is enabled, this saves automatic reading as on, stops the timer, sets its
        /// interval in minutes and starts it again. A saved value of 5 becomes TimeSpan(0, 5, 0),
        /// five minutes. Otherwise it saves the flag as off and only stops the timer. In both
        /// branches the time is saved. A value whose text is not a whole number, such as "2.5",
        /// makes Convert.ToInt32 throw; the exception is caught and its message is shown.
        /// </summary>
        private void btnTimeRead_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtTime.IsEnabled == true)
                {
                    Properties.Settings.Default.AutoGetReciveMessage = true;
                    Properties.Settings.Default.RepeatTime = Convert.ToInt32(txtTime.Value.ToString());
                    Properties.Settings.Default.Save();
                    // The timer is stopped before its interval changes, so the next tick is
                    // counted from the restart with the new interval.
                    MainWindow.dispatcherTimerReciveMessage.Stop();
                    MainWindow.dispatcherTimerReciveMessage.Interval = new TimeSpan(0, Convert.ToInt32(Properties.Settings.Default.RepeatTime), 0);
                    MainWindow.dispatcherTimerReciveMessage.Start();
                }
                else
                {
                    Properties.Settings.Default.AutoGetReciveMessage = false;
                    Properties.Settings.Default.RepeatTime = Convert.ToInt32(txtTime.Value.ToString());
                    Properties.Settings.Default.Save();
                    MainWindow.dispatcherTimerReciveMessage.Stop();
                }
                MessageBox.Show("ثبت انجام شد");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }

        }

        /// <summary>
        /// Each pair of hover handlers shows one image and hides its partner, and the leave handler
        /// reverses the swap.
        /// </summary>
        private void btnSave_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMoveSave.Visibility = System.Windows.Visibility.Visible;
            imgLeaveSave.Visibility = System.Windows.Visibility.Hidden;
        }

        private void btnSave_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMoveSave.Visibility = System.Windows.Visibility.Hidden;
            imgLeaveSave.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnAsanPath_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMovePath.Visibility = System.Windows.Visibility.Visible;
            imgLeavePath.Visibility = System.Windows.Visibility.Hidden;
        }

        private void btnAsanPath_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMovePath.Visibility = System.Windows.Visibility.Hidden;
            imgLeavePath.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnTimeRead_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMoveChk.Visibility = System.Windows.Visibility.Visible;
            imgLeaveChk.Visibility = System.Windows.Visibility.Hidden;
        }

        private void btnTimeRead_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMoveChk.Visibility = System.Windows.Visibility.Hidden;
            imgLeaveChk.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Looks for the help file under the Help folder in winLoginUserNamePass.Direct before
        /// opening the Help window. If the file is missing, an error message is shown instead.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            if (System.IO.File.Exists(winLoginUserNamePass.Direct + @"\Help\CreateNewSecretary.exe"))
            {
                Help win = new Help("فیلم آموزشی ساخت منشی هوشمند", "CreateNewSecretary.exe");
                win.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد","خطا");
            }
        }

        /// <summary>
        /// The help button swaps the small image for the large one on hover and back on leave.
        /// </summary>
        private void btnHelp_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Hidden;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Hidden;
        }
    }
}
