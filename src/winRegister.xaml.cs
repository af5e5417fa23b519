using System;
using System.IO;
using System.Windows;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winRegister.xaml: writes Data\Register.accdb and asks the licence server.
    /// </summary>
    public partial class winRegister : Window
    {
        // true when opened by the login before the program starts: leaving it without an accepted
        // activation ends the program. false when opened from a send screen: it just closes.
        bool AtLogin;
        bool Accepted = false;
        SendMessageProject.ir.fenvadex.SMS_Service sms = new SendMessageProject.ir.fenvadex.SMS_Service();

        public winRegister(bool atLogin)
        {
            InitializeComponent();
            AtLogin = atLogin;
        }

        private void btnRegister_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                string machId = new HardwareInfo().GetMachinId();
                TextWriter tw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + @"\Data\Register.accdb");
                tw.WriteLine(txtUserNameWeb.Text);
                tw.WriteLine("<" + txtPassWeb.Password);
                tw.WriteLine("<" + txtLineNum.Text);
                tw.WriteLine("<" + txtSerial.Text);
                tw.WriteLine("<" + txtInstallerName.Text);
                tw.WriteLine("<" + machId);
                tw.Close();
                string checkMacId = sms.Check_Me(txtSerial.Text.Trim(), machId, txtLineNum.Text.Trim());
                if (checkMacId == "-1357")
                {
                    MessageBox.Show("این کد فعال سازی فاقد اعتبار است", "خطاً");
                }
                else
                {
                    Accepted = true;
                    MessageBox.Show("فعال سازی با موفقیت انجام شد");
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnExit_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closed_1(object sender, EventArgs e)
        {
            if (AtLogin && !Accepted)
                Environment.Exit(0);
        }
    }
}
