/*
 * A WPF settings panel where the user enters credentials for two SMS accounts: a main line and a
 * "1000" line with a company field. Save handlers write each account to a '<'-separated text file
 * under the Data folder of winLoginUserNamePass.Direct, copy the values into MainWindow's static
 * fields and store radio-button choices in Settings.Default. The Loaded handler fills the controls
 * from those statics and settings, so the statics are the shared state between this panel and the
 * rest of the program. Recover handlers ask remote services for the account balance and message
 * prices, parse the reply with PriceSMS and show how many messages the balance buys. The remaining
 * handlers open dialogs, web pages or the help video, or swap small and large icons on hover.
 */
namespace SendMessageProject
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Security.Principal;
    using Microsoft.Win32;
    using System.Data.OleDb;
    using System.Diagnostics;
    using SendMessageProject.Classes;
    using SendMessageProject.ir.smspanel.ws;
    using Telerik.Windows.Controls;
    using SendMessageProject.Properties;
    using RestSharp;
    using Newtonsoft.Json;
    using SendMessageProject.ir.gartevel7;
    using SendMessageProject.ir.smspanel.webservice;

    /// <summary>
    /// Interaction logic for ucSetting.xaml
    /// </summary>

    public partial class ucSetting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Service client used only by btnRecover_Click_1, and only when Settings.Default.SendByWs
        /// is false.
        /// </summary>
        SMS_Service sms = new SMS_Service();
        public ucSetting()
        {
            InitializeComponent();
        }

        private void btnUser_Click_1(object sender, RoutedEventArgs e)
        {            
            // ShowDialog is modal, so this handler does not return until the winUserName window
            // closes.
            winUserName _import = new winUserName();
            _import.ShowDialog();
        }

        private void btnCharge_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the charge page in the default browser, passing line, user name and
                // password from the MainWindow statics as query-string values appended as they
                // are.
                Process.Start("https://www.smscharge.example/SmsCharge.aspx?SmsNumber=" + MainWindow.SMSLine + "&SMS_UserName=" + MainWindow.SMSUserName + "&SMSPassword=" + MainWindow.SMSPassword);
            }
            catch (Exception ex)
            {
                // Any failure to launch the browser is shown to the user instead of propagating
                // out of the click handler.
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void TextBlock_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Opens the site home page with no account data attached.
                Process.Start("http://www.smscharge.example/");
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void txtLineNum_TextChanged_1(object sender, TextChangedEventArgs e)
        {

        }

        private void txtUserNameWeb_TextChanged_1(object sender, TextChangedEventArgs e)
        {

        }

        private void txtPassWeb_TextChanged_1(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Saves the main-line account; the file has an .accdb extension but is read and written
        /// here as plain text, one field per line, every line after the first starting with '&lt;'.
        /// </summary>
        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The machine id is computed again on every save and always becomes the last field
                // written.
                string machId = new HardwareInfo().GetMachinId();
                if (File.Exists(winLoginUserNamePass.Direct + @"\Data\Register.accdb"))
                {
                    string allText = File.ReadAllText(winLoginUserNamePass.Direct + @"\Data\Register.accdb");
                    string[] allSpited = allText.Split(new char[] { '<' });
                    string user = allSpited[0].ToString().Trim();
                    string pass = allSpited[1].ToString().Trim();
                    string len = allSpited[2].ToString().Trim();
                    string serial = allSpited[3].ToString().Trim();
                    string insName = allSpited[4].ToString().Trim();
                    // When all three fields match the file, nothing is written and the statics
                    // stay as they are, though SendByWs is still saved below. Box text is not
                    // trimmed but file values are, so leading or trailing spaces count as a
                    // change.
                    if (txtLineNum.Text == len && txtPassWeb.Password == pass && txtUserNameWeb.Text == user)
                    {
                    }
                    else
                    {
                        string dir2 = winLoginUserNamePass.Direct;
                        // A new StreamWriter replaces the whole file: the serial and insName read
                        // from the old file are written back unchanged, and the old machine id is
                        // replaced by the current one.
                        TextWriter tw = new StreamWriter(dir2 + @"\Data\Register.accdb");
                        tw.WriteLine(txtUserNameWeb.Text);
                        tw.WriteLine("<" + txtPassWeb.Password);
                        tw.WriteLine("<" + txtLineNum.Text);
                        tw.WriteLine("<" + serial);
                        tw.WriteLine("<" + insName);
                        tw.WriteLine("<" + machId);
                        tw.Close();
                        // The statics are updated only after the file is closed, so other code
                        // reading MainWindow.SMSLine sees the new values immediately.
                        MainWindow.SMSLine = txtLineNum.Text;
                        MainWindow.SMSPassword = txtPassWeb.Password;
                        MainWindow.SMSUserName = txtUserNameWeb.Text;
                    }
                }
                else
                {
                    // With no file yet, one is created if at least one of the three fields is
                    // non-blank. The serial and insName slots are written as bare '<' lines, so a
                    // later split still finds them and Trim turns them into empty strings.
                    if (txtLineNum.Text.Trim() != "" || txtPassWeb.Password.Trim() != "" || txtUserNameWeb.Text.Trim() != "")
                    {
                        string dir2 = winLoginUserNamePass.Direct;
                        TextWriter tw = new StreamWriter(dir2 + @"\Data\Register.accdb");
                        tw.WriteLine(txtUserNameWeb.Text);
                        tw.WriteLine("<" + txtPassWeb.Password);
                        tw.WriteLine("<" + txtLineNum.Text);
                        tw.WriteLine("<");
                        tw.WriteLine("<");
                        tw.WriteLine("<" + machId);
                        MainWindow.SMSLine = txtLineNum.Text;
                        MainWindow.SMSPassword = txtPassWeb.Password;
                        MainWindow.SMSUserName = txtUserNameWeb.Text;
                        tw.Close();
                        // FirstLogin is set only when the file is created here; the Save call
                        // below persists it.
                        Settings.Default.FirstLogin = true;
                    }
                }
                // IsChecked is a nullable bool, and .Value throws if it is null; that exception is
                // caught by the handler below.
                Settings.Default.SendByWs = Convert.ToBoolean(rdbWSPanel.IsChecked.Value);
                Settings.Default.Save();
                System.Windows.MessageBox.Show("تنظیمات ذخیره شد");

            }

            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
        }
        /// <summary>
        /// The rdbSecretary branch runs whenever PollRaceBoll is false.
        /// </summary>
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            if (Properties.Settings.Default.PollRaceBoll)
            {
                rdbPoll.IsChecked = true;
            }
            else
                if (!Settings.Default.PollRaceBoll)
                {
                    rdbSecretary.IsChecked = true;
                }
            // Exactly one of the two send-route radios is selected, matching the persisted
            // SendByWs flag.
            if (Properties.Settings.Default.SendByWs)
            {
                rdbWSPanel.IsChecked = true;
            }
            else
            {
                rdbGartevelPanel.IsChecked = true;
            }
            // The boxes show the MainWindow statics, not the files, so they reflect whatever was
            // last loaded or saved during this run.
            txtLineNum.Text = MainWindow.SMSLine;
            txtUserNameWeb.Text = MainWindow.SMSUserName;
            txtPassWeb.Password = MainWindow.SMSPassword;
            txtCompany.Text = MainWindow.Sms1000Company;
            txtLineNum1000.Text = MainWindow.Sms1000Line;
            txtPass1000.Password = MainWindow.Sms1000Password;
            txtUserName1000.Text = MainWindow.Sms1000UserName;
        }

        /// <summary>
        /// Fetches balance and prices for the main line while a non-modal loading window is shown;
        /// the service calls run on the UI thread. The finally block always closes the loading
        /// window.
        /// </summary>
        private void btnRecover_Click_1(object sender, RoutedEventArgs e)
        {
            SMSWebServerService smsWes = new SMSWebServerService();
            string from = "";
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (s, ex) =>
                 {
                     winLoading.Show();
                 };
                winLoading.Show();

                SMSServer_charge smsCharge = new SMSServer_charge();
                // With SendByWs set, the price call to the charge service is tried first, and the
                // user's own credit call is used only if that returns null or an empty string.
                if (Properties.Settings.Default.SendByWs)
                {
                    from = smsCharge.PRICE_ONSMS("YOUR_PANEL_USERNAME", "YOUR_PANEL_PASSWORD", MainWindow.SMSLine);
                    if (from == null || from == "")
                        from = smsWes.CREDIT_LINESMS(MainWindow.SMSUserName, MainWindow.SMSPassword, MainWindow.SMSLine);
                    // A reply not starting with '-' gets "0~0~" in front, whichever of the two
                    // calls produced it; a reply starting with '-' is kept as an error code. A
                    // null reply throws here and falls through to the catch.
                    from = from.StartsWith("-") ? from : "0~0~" + from;
                }
                else
                {
                    // With SendByWs off, the reply of SMS_Service is used as returned, with no
                    // prefix.
                    from = sms.SMS_Price_ONSMS("YOUR_PANEL_USERNAME", "YOUR_PANEL_PASSWORD", MainWindow.SMSLine);
                }

                // The codes -1, -2 and -15 close the loader and show a message; any other string
                // is parsed as a price reply.
                switch (from)
                {
                    case "-1":
                        winLoading.Close();
                        System.Windows.MessageBox.Show("نام کاربری یا کلمه عبور اشتباه است", "خطا", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        break;
                    case "-2":
                        winLoading.Close();
                        System.Windows.MessageBox.Show("خطا در انجام محاسبات مالی", "خطا", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        break;
                    case "-15":
                        winLoading.Close();
                        System.Windows.MessageBox.Show("شما با این کاربر حق دسترسی ندارید", "خطا", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        break;
                    default:
                        PriceSMS priceSms = new PriceSMS(from);
                        txtAcountValiDate.Text = priceSms.Amount + " ریال";
                        txtPriceSentPersianMessage.Text = priceSms.Persian + " ریال";
                        txtPriceSentEnglishMessage.Text = priceSms.English + " ریال";
                        // The message count is integer division of balance by unit price: for
                        // example, balance 10000 and price 250 give 40. A price of "0" shows a
                        // blank instead of dividing by zero, and a non-numeric value throws
                        // FormatException into the catch.
                        txtPersianNumMessage.Text = priceSms.Persian == "0" ? " " : (Convert.ToInt32(priceSms.Amount) / Convert.ToInt32(priceSms.Persian)).ToString();
                        txtEnglishNumMessage.Text = priceSms.English == "0" ? " " : (Convert.ToInt32(priceSms.Amount) / Convert.ToInt32(priceSms.English)).ToString();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Second attempt. If from is still empty, the credit call is made and prefixed as
                // above; if from already holds a reply, no new call is made and the same reply
                // goes through the switch again.
                try
                {
                    if (from == null || from == "")
                    {
                        from = smsWes.CREDIT_LINESMS(MainWindow.SMSUserName, MainWindow.SMSPassword, MainWindow.SMSLine);
                        from = from.StartsWith("-") ? from : "0~0~" + from;
                    }
                    switch (from)
                    {
                        case "-1":
                            winLoading.Close();
                            System.Windows.MessageBox.Show("نام کاربری یا کلمه عبور اشتباه است", "خطا", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                        case "-2":
                            winLoading.Close();
                            System.Windows.MessageBox.Show("خطا در انجام محاسبات مالی", "خطا", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                        case "-15":
                            winLoading.Close();
                            System.Windows.MessageBox.Show("شما با این کاربر حق دسترسی ندارید", "خطا", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                        default:
                            PriceSMS priceSms = new PriceSMS(from);
                            txtAcountValiDate.Text = priceSms.Amount + " ریال";
                            txtPriceSentPersianMessage.Text = priceSms.Persian + " ریال";
                            txtPriceSentEnglishMessage.Text = priceSms.English + " ریال";
                            txtPersianNumMessage.Text = priceSms.Persian == "0" ? " " : (Convert.ToInt32(priceSms.Amount) / Convert.ToInt32(priceSms.Persian)).ToString();
                            txtEnglishNumMessage.Text = priceSms.English == "0" ? " " : (Convert.ToInt32(priceSms.Amount) / Convert.ToInt32(priceSms.English)).ToString();
                            break;
                    }
                }
                catch (Exception exx)
                {
                    // Any failure in the second attempt is reported with a WinForms message box
                    // instead of a WPF one.
                    System.Windows.Forms.MessageBox.Show("عدم دسترسی به شبکه");

                }
            }
            finally
            {
                // Runs after every path, including cases that already closed the loader.
                winLoading.Close();

            }
        }

        /// <summary>
        /// Hover handlers come in pairs: enter shows the large icon and hides the small one, and
        /// leave reverses it; both images are expected to overlap in the button.
        /// </summary>
        private void btnSave_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalSave.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeSave.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnSave_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalSave.Visibility = System.Windows.Visibility.Visible;
            imgLargeSave.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnRecover_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalRefresh.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeRefresh.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnRecover_MouseLeave_1(object sender, MouseEventArgs e)
        {
            // Restores the small refresh icon when the pointer leaves the recover button.
            imgSmalRefresh.Visibility = System.Windows.Visibility.Visible;
            imgLargeRefresh.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnUser_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalChange.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeChange.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnUser_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalChange.Visibility = System.Windows.Visibility.Visible;
            imgLargeChange.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnCharge_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Same swap for the charge button's mobile icon.
            imgSmalMob.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeMob.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnCharge_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalMob.Visibility = System.Windows.Visibility.Visible;
            imgLargeMob.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnContactUs_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalChangeContactUs.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeChangeContactUs.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnContactUs_MouseLeave_1(object sender, MouseEventArgs e)
        {
            // Restores the small contact-us icon on leave.
            imgSmalChangeContactUs.Visibility = System.Windows.Visibility.Visible;
            imgLargeChangeContactUs.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnContactUs_Click_1(object sender, RoutedEventArgs e)
        {
            ContactUs _frm = new ContactUs();
            // Modal, like the user-name dialog.
            _frm.ShowDialog();
        }

        private void txtPassWeb_TextChanged_1(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Lets only text that parses as an Int32 into the line-number box: for example "5" passes,
        /// while "a" or "-" throws FormatException. Setting Handled stops the input from reaching
        /// the TextBox.
        /// </summary>
        private void txtLineNum_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            try
            {
                    Convert.ToInt32(e.Text);
            }
            catch (Exception ex)
            {
                e.Handled = true;
            }
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            // The help video is a separate executable under the Help folder, started only if it
            // exists; otherwise an error message is shown.
            if (File.Exists(winLoginUserNamePass.Direct + @"\Help\Setting.exe"))
            {
                Process.Start(winLoginUserNamePass.Direct + @"\Help\Setting.exe");
            }
            else
            {
                System.Windows.MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Saves the 1000-line account in Register1000.accdb with the same '&lt;' layout but seven
        /// fields: user, pass, line, company, install code, insName, machId. At least six parts are
        /// needed to read it.
        /// </summary>
        private void btnSave_Click_1000(object sender, RoutedEventArgs e)
        {
            try
            {
                var machId = new HardwareInfo().GetMachinId();
                if (File.Exists(winLoginUserNamePass.Direct + @"\Data\Register1000.accdb"))
                {
                    string allText = File.ReadAllText(winLoginUserNamePass.Direct + @"\Data\Register1000.accdb");
                    string[] allSpited = allText.Split(new char[] { '<' });
                    string user = allSpited[0].ToString().Trim();
                    string pass = allSpited[1].ToString().Trim();
                    string len = allSpited[2].ToString().Trim();
                    string company = allSpited[3].ToString().Trim();
                    string installCodeForAtion = allSpited[4].ToString().Trim();
                    string insName = allSpited[5].ToString().Trim();
                    // Company takes part in the comparison, so changing only the company also
                    // rewrites the file.
                    if (txtLineNum1000.Text == len && txtPass1000.Password == pass && txtUserName1000.Text == user && txtCompany.Text == company)
                    {
                    }
                    else
                    {
                        string dir2 = winLoginUserNamePass.Direct;

                        TextWriter tw = new StreamWriter(dir2 + @"\Data\Register1000.accdb");
                        tw.WriteLine(txtUserName1000.Text);
                        tw.WriteLine("<" + txtPass1000.Password);
                        tw.WriteLine("<" + txtLineNum1000.Text);
                        tw.WriteLine("<" + txtCompany.Text);
                        // The install code and insName are copied from the old file; only the
                        // machine id is refreshed.
                        tw.WriteLine("<" + installCodeForAtion);
                        tw.WriteLine("<" + insName);
                        tw.WriteLine("<" + machId);
                        tw.Close();
                        MainWindow.Sms1000Line = txtLineNum1000.Text;
                        MainWindow.Sms1000Password = txtPass1000.Password;
                        MainWindow.Sms1000UserName = txtUserName1000.Text;
                        MainWindow.Sms1000Company = txtCompany.Text;
                    }

                }
                else
                {
                    if (txtLineNum1000.Text.Trim() != "" || txtPass1000.Password.Trim() != "" || txtUserName1000.Text.Trim() != "" || txtCompany.Text.Trim() != "")
                    {
                        string dir2 = winLoginUserNamePass.Direct;
                        
                        TextWriter tw = new StreamWriter(dir2 + @"\Data\Register1000.accdb");
                        tw.WriteLine(txtUserName1000.Text);
                        tw.WriteLine("<" + txtPass1000.Password);
                        tw.WriteLine("<" + txtLineNum1000.Text);
                        tw.WriteLine("<" + txtCompany.Text);
                        // A new file gets empty install-code and insName slots, as in the
                        // main-line save.
                        tw.WriteLine("<");
                        tw.WriteLine("<");
                        tw.WriteLine("<" + machId);
                        MainWindow.Sms1000Line = txtLineNum1000.Text;
                        MainWindow.Sms1000Password = txtPass1000.Password;
                        MainWindow.Sms1000UserName = txtUserName1000.Text;
                        MainWindow.Sms1000Company = txtCompany.Text;
                        tw.Close();
                        Settings.Default.FirstLogin = true;
                    }
                }
                // Secretary sets PollRaceBoll to false and Poll sets it to true; if neither is
                // checked, the stored value is left unchanged.
                if (rdbSecretary.IsChecked.Value)
                {
                    Settings.Default.PollRaceBoll = false;
                }
                else
                    if (rdbPoll.IsChecked.Value)
                    {
                        Settings.Default.PollRaceBoll = true;
                    }
                Settings.Default.SendByWs = Convert.ToBoolean(rdbWSPanel.IsChecked.Value);
                Settings.Default.Save();
                System.Windows.MessageBox.Show("تنظیمات ذخیره شد");

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }

        }

        private void btnRecover1000_MouseEnter(object sender, MouseEventArgs e)
        {
            imgSmalRefresh1000.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeRefresh1000.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnRecover1000_MouseLeave(object sender, MouseEventArgs e)
        {
            imgSmalRefresh1000.Visibility = System.Windows.Visibility.Visible;
            imgLargeRefresh1000.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Fetches the 1000-line balance with a synchronous GET, sending line, user name and
        /// password as query parameters.
        /// </summary>
        private void btnRecover1000_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var client = new RestClient("https://smspanel.example");
                var request = new RestRequest("api/MYCharge", Method.GET);
                request.AddParameter("smsNumber", MainWindow.Sms1000Line);
                request.AddParameter("userName", MainWindow.Sms1000UserName);
                request.AddParameter("password", MainWindow.Sms1000Password);

                var response = client.Execute(request);
                var responseData = response.Content;
                // Double quotes are removed because the body arrives as a JSON string literal,
                // e.g. "\"-666\"" becomes "-666".
                var content = responseData.Replace("\"", "");
                // -666 is the only error code checked here; any other reply goes to PriceSMS.
                if (content == "-666")
                {
                    System.Windows.MessageBox.Show("شماره خط یا نام کاربری یا رمز عبور اشتباه است", "خطا", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                PriceSMS priceSms = new PriceSMS(content);
                if (priceSms != null)
                {
                    // Unlike the main line, values are shown without the currency suffix.
                    txtAcountValiDate1000.Text = priceSms.Amount;
                    txtPriceSentPersianMessage1000.Text = priceSms.Persian;
                    txtPriceSentEnglishMessage1000.Text = priceSms.English;
                    // Same integer division as for the main line; a price of "0" shows an empty
                    // string rather than a space.
                    txtPersianNumMessage1000.Text = priceSms.Persian == "0" ? "" : (Convert.ToInt32(priceSms.Amount) / Convert.ToInt32(priceSms.Persian)).ToString();
                    txtEnglishNumMessage1000.Text = priceSms.English == "0" ? "" : (Convert.ToInt32(priceSms.Amount) / Convert.ToInt32(priceSms.English)).ToString();
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Saves the answer mode and the poll/secretary choice only, and shows no confirmation.
        /// </summary>
        private void btnSaveAnswerMode_Click(object sender, RoutedEventArgs e)
        {
            if (rdbAnswerLine1000.IsChecked == true)
            {
                // AnswerMode is stored as the string "1000" or "3000"; any state other than true,
                // including null, selects "3000".
                Settings.Default.AnswerMode = "1000";
            }
            else
            {
                Settings.Default.AnswerMode = "3000";
            }
            if (rdbSecretary.IsChecked.Value)
            {
                Settings.Default.PollRaceBoll = false;
            }
            else
                if (rdbPoll.IsChecked.Value)
                {
                    Settings.Default.PollRaceBoll = true;
                }
            // Persists all pending Settings changes, including any made earlier in the session but
            // not yet saved.
            Settings.Default.Save();
        }
    }
}
