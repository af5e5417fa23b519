using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ContactUs.xaml: the program's name and the web address that
    /// ucSetting opens.
    /// </summary>
    public partial class ContactUs : Window
    {
        public ContactUs()
        {
            InitializeComponent();
            lblName.Text = Property.ApplicationInformation.ApplName;
        }

        private void lblWeb_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Process.Start(lblWeb.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }
    }
}
