/*
 * Runs a two-step admin password reset by SMS. The send button works only while the AdminPass
 * setting is true. It looks up the admin's mobile number for the current SMS line, texts a random
 * confirmation code, keeps that code in Accept and shows the confirmation controls. The accept
 * button compares the typed code with Accept. On a match it texts a new random password and writes
 * it to row 1 of the Config table, but only after the send is reported successful. The code, the
 * mobile number and the miss count are fields, so a send must come before an accept in the same
 * window instance.
 */
using SendMessageProject.Classes;
using SendMessageProject.ir.fenvadex;
using System;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winChangePassAdmin.xaml
    /// </summary>
    public partial class winChangePassAdmin : Window
    {
        /// <summary>
        /// Last confirmation code sent; it is compared as text with what the user typed.
        /// </summary>
        long Accept;
        /// <summary>
        /// Opened only around the update in btnAccept_Click_1 and closed right after it, or in its
        /// catch if the update throws.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        SMS_Service sms = new SMS_Service();
        RandomNumberGenerator rndAccept = RandomNumberGenerator.Create();
        /// <summary>
        /// Set by btnSend_Click_1 and reused as the recipient of the new password.
        /// </summary>
        String adminMob;
        /// <summary>
        /// Count of wrong confirmation codes entered in this window; reaching 3 closes it.
        /// </summary>
        int i = 0;
        public winChangePassAdmin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns a value from minValue inclusive up to maxValue exclusive. Four random bytes
        /// become a uint, which is reduced modulo the range width and then offset. For example,
        /// 100000 with range 12345..99999 gives 100000 % 87654 = 12346, plus 12345, which is 24691.
        /// </summary>
        private int NextSecure(int minValue, int maxValue)
        {
            byte[] bytes = new byte[4];
            rndAccept.GetBytes(bytes);
            uint value = BitConverter.ToUInt32(bytes, 0);
            return minValue + (int)(value % (uint)(maxValue - minValue));
        }

        private void btnSend_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (a, c) =>                    
    {                        
                    winLoading.Show();

                };
                winLoading.Show();
                // When AdminPass is false, the click only shows and closes the loading window.
                if (Properties.Settings.Default.AdminPass == true)
                {
                    adminMob = sms.Sms_who_owner_line(MainWindow.SMSLine); //شماره موبایل مدیر 
                    lblVaziat.Text = "در حال ارسال پیامک کد تاًیید برای تلفن همراه شما";
                    // The range keeps the code at five digits, from 12345 to 99998.
                    Accept = NextSecure(12345, 99999);//کد تاًیید برای مدیر بصورت پیامکی ارسال می شود
                    string resultRecieve = sms.Sms_Send(MainWindow.SMSLine, MainWindow.SMSUserName, MainWindow.SMSPassword, "کد تاًیید شما= " + Accept.ToString(), adminMob);
                    // While the flag is false, further clicks send nothing. It is set back to true
                    // on failure. Nothing here calls Save, so the change lasts only in memory.
                    Properties.Settings.Default.AdminPass = false;
                    string StateSms = csAnswerMessageSecretary.StateSendMessage(resultRecieve);
                    // Success is recognised only by this exact text returned from
                    // StateSendMessage.
                    if (StateSms == "پیام ارسال شد")
                    {
                        lblVaziat.Text = "کد تاًیید برای تلفن همراه شما ارسال شد";
                        // Closed before the message box so the loading window doesn't stay over
                        // it; the finally block closes it again on every path.
                        winLoading.Close();
                        MessageBox.Show("تغییر رمز عبور \nجهت تغییر رمز عبور کد تاًیید دریافتی را وارد نموده \nو دکمه تغییر رمز عبور را بزنید", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        lblAccept.Visibility = Visibility.Visible;
                        btnAccept.Visibility = Visibility.Visible;
                        txtAccept.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        winLoading.Close();
                        MessageBox.Show("پیام ارسال نشد دوباره تلاش کنید " + StateSms.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Warning);
                        Properties.Settings.Default.AdminPass = true;
                    }
                }
            }
            catch (Exception c)
            {
                MessageBox.Show(c.Message, "خطا");
            }
            finally
            {
                winLoading.Close();
            }
        }

        private void btnAccept_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (a, c) =>
                {
                    winLoading.Show();

                };
                winLoading.Show();
                // Plain string comparison, so a code typed with a leading zero fails.
                if (txtAccept.Text == Accept.ToString())
                {
                    lblVaziat.Text = "در حال ارسال رمز جدید مدیر برای تلفن شما";
                    // The new password always has four digits, from 1234 to 9998.
                    long adminPass = NextSecure(1234, 9999);
                    string resultRecieve = sms.Sms_Send(MainWindow.SMSLine, MainWindow.SMSUserName, MainWindow.SMSPassword,"رمز جدید مدیر سیستم=\nadmin=" + adminPass.ToString(), adminMob);

                    string StateSms = csAnswerMessageSecretary.StateSendMessage(resultRecieve);

                    // Config is updated only after the SMS succeeds, so a failed send keeps the
                    // old stored password.
                    if (StateSms == "پیام ارسال شد")
                    {
                        // OleDb binds parameters by position, so the name "@Value" has no effect;
                        // only the order of the added values matters.
                        OleDbCommand com = new OleDbCommand("UPDATE [Config] SET [Value]=? where id=1", con);
                        com.Parameters.AddWithValue("@Value", adminPass.ToString());
                        con.Open();
                        com.ExecuteNonQuery();
                        con.Close();
                        lblVaziat.Text = "رمز جدید برای تلفن شما ارسال شد";
                        winLoading.Close();
                        MessageBox.Show("تغییر رمز عبور با موفقییت انجام شد رمز جدید برای شما ارسال شد", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        this.Close();
                    }
                    else
                    {
                        winLoading.Close();
                        lblVaziat.Text = "خطا در ارسال رمز";
                        MessageBox.Show("پیام ارسال نشد " + StateSms.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                else
                {
                    winLoading.Close();
                    MessageBox.Show("کد تاًیید اشتباه است");
                    txtAccept.Text = "";
                    i++;
                    // On the third miss AdminPass is cleared and saved, so sending stays disabled
                    // beyond this session.
                    if (i == 3)
                    {
                        Properties.Settings.Default.AdminPass = false;
                        Properties.Settings.Default.Save();
                        this.Close();
                    }
                }
            }
            catch (Exception c)
            {
                // Closes the connection if the update threw after Open.
                con.Close();
                MessageBox.Show(c.Message, "خطا");
            }
            finally
            {
                winLoading.Close();
            }
        }

        private void btnExit_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The accept button is enabled only while the box holds non-blank text.
        /// </summary>
        private void txtAccept_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            if (txtAccept.Text.Trim() != "")
            {
                btnAccept.IsEnabled = true;
            }
            else
            {
                btnAccept.IsEnabled = false;
            }
        }

        /// <summary>
        /// Typed text that does not parse as an Int32 makes Convert throw. The catch then marks the
        /// input handled, so letters and symbols never reach the box.
        /// </summary>
        private void txtAccept_PreviewTextInput_1(object sender, System.Windows.Input.TextCompositionEventArgs e)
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
        /// Lets the user drag the window by pressing anywhere on it.
        /// </summary>
        private void Window_MouseLeftButtonDown_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }
    }
}
