/*
 * Builds a bulk-send batch from a numeric range of phone numbers and hands it to a wizard view
 * window. It does this only after checking that a registration file exists and that
 * csValidateRegister.ValidateActive accepts it. The three text boxes share one TextChanged rule
 * that enables btnSend, and the PreviewTextInput handlers drop non-integer keystrokes, so the
 * click handler normally gets a digit-only range with start below end. SendItem and
 * SaveSendMessage form a separate path: they send each number through the SMS_Service field and
 * record every attempt in AllMesageSend over the shared OleDb connection.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using SendMessageProject.Classes;
using SendMessageProject.ir.fenvadex;
using System.Data.OleDb;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucBroadCastSend.xaml
    /// </summary>
    public partial class ucBroadCastSend : UserControl
    {

       
        /// <summary>
        /// Service client used by every SendItem call; each send passes the line, user name and
        /// password held on MainWindow.
        /// </summary>
        SMS_Service sms = new SMS_Service();
        string Message = "";
        /// <summary>
        /// One connection shared by the control; SaveSendMessage opens it before its insert and
        /// closes it afterwards, on failure too, so it is closed between calls.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);
        public ucBroadCastSend()
        {
            InitializeComponent();

            
            

            
        }

        private void btnSend_Click_1(object sender, RoutedEventArgs e)
        {
            // The loading window is created before the try so that the finally block can close it
            // on every path, the else branches included.
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (a, c) =>
                     {
                         winLoading.Show();
                     };

                winLoading.Show();

                // Without the registration file no batch is built, and the user is sent to the
                // register dialog.
                if (System.IO.File.Exists(winLoginUserNamePass.Direct + @"\Data\Register.accdb"))
                {
                    Message = txtNewMessage.Text;
                    int resualt = 0;
                    // The en-US culture is set for the range build below and restored to
                    // PersianCulture in finally.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                    string Register = System.IO.File.ReadAllText(winLoginUserNamePass.Direct + @"\Data\Register.accdb");

                    // The file content is split on '<' and the fourth piece is read, so a file
                    // with fewer than three '<' characters throws here and ends in the catch
                    // message.
                    string[] Values = Register.Split('<');
                    string Code = Values[3].ToString().Trim();
                    bool ActiveValidate = csValidateRegister.ValidateActive();
                    if (ActiveValidate)
                    {
                        List<csWizardMessage> _lstSendWizard = new List<csWizardMessage>();
                        // The range is inclusive, and both ends are parsed again on each pass;
                        // start 9120000001 and end 9120000003 build three entries.
                        for (long i = long.Parse(txtStartNumber.Text); i <= long.Parse(txtEndNumber.Text); i++)
                        {
                            // Each entry gets the number with a leading zero and a running index
                            // from resualt (1, 2, 3, ...). The first argument adds 999 to the
                            // digits after the eighth character: 9121234567 gives "67", so 1066. A
                            // number of eight or fewer digits makes Substring or int.Parse throw,
                            // which lands in the catch.
                            _lstSendWizard.Add(new csWizardMessage(999 + int.Parse((i.ToString()).Substring(8)), 999, "ارسال انبوه", ("0" + i.ToString()), "", "", "", "0", Message, resualt = resualt + 1, true, "", "", false, false, false, ""));
                        }
                        // The inputs are cleared only after a batch reaches the wizard view, so a
                        // failed validation keeps what the user typed.
                        if (_lstSendWizard.Count > 0)
                        {
                            winAllSendWizardView WizardView = new winAllSendWizardView(_lstSendWizard, true);
                            WizardView.Show();
                            txtEndNumber.Text = "";
                            txtStartNumber.Text = "";
                            txtNewMessage.Text = "";
                        }
                    }
                    else
                    {
                        // Closing before the modal register dialog keeps the loading window from
                        // staying above it; finally calls Close again.
                        winLoading.Close();
                        MessageBox.Show("کد فعال سازی معتبر نمی باشد", "خطاً");
                        winRegister RegisterWindow = new winRegister(false);
                        RegisterWindow.ShowDialog();
                    }
                }
                else
                {
                    winLoading.Close();
                    MessageBox.Show("کد فعال سازی معتبر نمی باشد", "خطاً");
                    winRegister Register = new winRegister(false);
                    Register.ShowDialog();
                }

            }
            catch (Exception )
            {
                // Any exception raised in the try, whatever its cause, shows this same message.
                MessageBox.Show("خط اینترنت شما قطع می باشد", "خطا در اتصال به شبکه");
            }
            finally
            {
                winLoading.Close();
                // Restores PersianCulture on both culture properties on every path, including
                // after an exception.
                System.Threading.Thread.CurrentThread.CurrentCulture = new PersianCulture();
                System.Threading.Thread.CurrentThread.CurrentUICulture = new PersianCulture();
            }

        }
        /// <summary>
        /// Sends _Message to each number in turn and passes every result to SaveSendMessage, with
        /// the flag set true only when the service answer maps to the success text. An exception
        /// stops the loop, so any later numbers are skipped, and its message is shown once.
        /// </summary>
        private void SendItem(List<string> MobList, string _Message)
        {
            try
            {
                foreach (string s in MobList)
                {
                    string ReturnValue = "";
                    string resault = "";
                    bool State = false;
                    ReturnValue = sms.Sms_Send(MainWindow.SMSLine, MainWindow.SMSUserName, MainWindow.SMSPassword, _Message, s.ToString());
                    // The raw service return is stored as the tracking code, while this mapped
                    // text sets State.
                    resault = csAnswerMessageSecretary.StateSendMessage(ReturnValue);
                    if (resault == "پیام ارسال شد")
                    {
                        State = true;
                        SaveSendMessage(ReturnValue, s.ToString(), resault, State, _Message);
                    }
                    else
                    {
                        State = false;
                        SaveSendMessage(ReturnValue, s.ToString(), resault, State, _Message);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
        }
        /// <summary>
        /// Inserts one AllMesageSend row per send attempt. _Delay carries the mapped status text;
        /// it is stored in Property, and it sets Resault to "1" when it equals the success text,
        /// else "0". ReciveName and CodeId are fixed values for this bulk path.
        /// </summary>
        private void SaveSendMessage(string _CodePaygiri, string _tell, string _Delay, bool sendflag, string MT)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand(" ", con);
                cmd.Parameters.Clear();
                con.Open();
                int Resualt = 0;
                if (_Delay == "پیام ارسال شد")
                {
                    Resualt = 1;
                }
                else
                {
                    Resualt = 0;
                }
                // OleDb binds ? placeholders by position, not by name, so the AddWithValue calls
                // below must keep the same order as the column list.
                string commnadstr = "Insert into AllMesageSend  ([MessageText],[CodePaygiri],[User],[ReciveName],[ReciveNumber],[DateSend],[Resault],[Property],[CodeId]) values (?,?,?,?,?,?,?,?,?) ";
                cmd.CommandText = commnadstr;
                cmd.Parameters.AddWithValue("@MessageText", MT ?? "");
                cmd.Parameters.AddWithValue("@CodePaygiri", _CodePaygiri ?? "");
                cmd.Parameters.AddWithValue("@User", Convert.ToString(MainWindow.User));
                cmd.Parameters.AddWithValue("@ReciveName", "ارسال انبوه");
                cmd.Parameters.AddWithValue("@ReciveNumber", _tell ?? "");
                // hh is a 12-hour clock and tt adds the current culture's AM/PM designator; 2:05
                // PM becomes 02:05 PM under en-US.
                cmd.Parameters.AddWithValue("@DateSend", DateTime.Now.ToString("yyyy-MM-dd hh:mm tt"));
                cmd.Parameters.AddWithValue("@Resault", Resualt.ToString());
                cmd.Parameters.AddWithValue("@Property", _Delay ?? "");
                cmd.Parameters.AddWithValue("@CodeId", "2");
                cmd.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                // Closing here leaves the shared connection closed for the next insert after a
                // failed open or execute.
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }
        private void btnSend_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalSend.Visibility = Visibility.Hidden;
            imgLargeSend.Visibility = Visibility.Visible;
        }

        private void btnSend_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalSend.Visibility = Visibility.Visible;
            imgLargeSend.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Convert.ToInt32 throws on text that is not an integer, such as "a", and marking the
        /// event handled drops that keystroke; "5" passes through.
        /// </summary>
        private void txtStartNumber_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch (Exception )
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enables btnSend only when both boxes hold digits only, the message is not blank, and end
        /// exceeds start, so a batch has at least two numbers. A value too large for long makes
        /// long.Parse throw, which shows the exception text. The two handlers below repeat this
        /// rule.
        /// </summary>
        private void txtStartNumber_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                if ((System.Text.RegularExpressions.Regex.IsMatch(txtStartNumber.Text, "^\\d+$") && System.Text.RegularExpressions.Regex.IsMatch(txtEndNumber.Text, "^\\d+$") && txtNewMessage.Text.Trim() != "") && ((long.Parse(txtEndNumber.Text)) - (long.Parse(txtStartNumber.Text))) > 0)
                {
                    btnSend.IsEnabled = true;
                }
                else
                {
                    btnSend.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void txtEndNumber_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Convert.ToInt32(e.Text);
            }
            catch (Exception )
            {
                e.Handled = true;
            }
        }

        private void txtEndNumber_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                if ((System.Text.RegularExpressions.Regex.IsMatch(txtStartNumber.Text, "^\\d+$") && System.Text.RegularExpressions.Regex.IsMatch(txtEndNumber.Text, "^\\d+$") && txtNewMessage.Text.Trim() != "") && ((long.Parse(txtEndNumber.Text)) - (long.Parse(txtStartNumber.Text))) > 0)
                {
                    btnSend.IsEnabled = true;
                }
                else
                {
                    btnSend.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Rechecking here means that clearing the message disables btnSend.
        /// </summary>
        private void txtNewMessage_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                if ((System.Text.RegularExpressions.Regex.IsMatch(txtStartNumber.Text, "^\\d+$") && System.Text.RegularExpressions.Regex.IsMatch(txtEndNumber.Text, "^\\d+$") && txtNewMessage.Text.Trim() != "") && ((long.Parse(txtEndNumber.Text)) - (long.Parse(txtStartNumber.Text))) > 0)
                {
                    btnSend.IsEnabled = true;
                }
                else
                {
                    btnSend.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            // The help video opens only if its executable exists in the Help folder under
            // winLoginUserNamePass.Direct.
            if (System.IO.File.Exists(winLoginUserNamePass.Direct + @"\Help\" + "SendBroadCast.exe"))
            {
                Help _Help = new Help("فیلم آموزشی ارسال انبوه", "SendBroadCast.exe");
                _Help.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }

            
        }

        private void btnHelp_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Hidden;
            imgLargeHelp.Visibility = Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Visible;
            imgLargeHelp.Visibility = Visibility.Hidden;
        }

        
    }
}
