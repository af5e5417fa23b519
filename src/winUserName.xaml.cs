using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winUserName.xaml: logs another user of the Config table in, as
    /// winLoginUserNamePass does, without restarting the program.
    /// </summary>
    public partial class winUserName : Window
    {
        public winUserName()
        {
            InitializeComponent();
        }

        private void btnEnter_Click_1(object sender, RoutedEventArgs e)
        {
            OleDbConnection myConn = new OleDbConnection(winLoginUserNamePass.connection);
            try
            {
                DataSet ds = new DataSet();
                OleDbDataAdapter myCommand = new OleDbDataAdapter("select * from  [Config] where [FullName]=? and [Value]=?", myConn);
                myCommand.SelectCommand.Parameters.AddWithValue("fn", txtUserName.Text.ToLower());
                myCommand.SelectCommand.Parameters.AddWithValue("v", txtUserPass.Password.ToLower());
                myCommand.Fill(ds, "[Config]");
                if (ds.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("نام کاربری یا کلمه عبور اشتباه است");
                    return;
                }
                // Config's columns are id, FullName, Value, Tell, read by position as the login does.
                Properties.Settings.Default.UserName = ds.Tables[0].Rows[0].ItemArray[1].ToString();
                Properties.Settings.Default.UserPsw = ds.Tables[0].Rows[0].ItemArray[2].ToString();
                Properties.Settings.Default.UserTell = ds.Tables[0].Rows[0].ItemArray[3].ToString();
                Properties.Settings.Default.UserId = ds.Tables[0].Rows[0].ItemArray[0].ToString();
                Properties.Settings.Default.Save();
                // The open main window shows the new user the way its constructor shows the first.
                foreach (MainWindow mw in Application.Current.Windows.OfType<MainWindow>())
                {
                    mw.txbUserNameA.Text = Properties.Settings.Default.UserName;
                    mw.txbUserTypeA.Text = Properties.Settings.Default.UserId == "1" ? "مدیر سیستم" : "کاربر";
                    mw.ShowUserAccess();
                }
                MessageBox.Show("کاربر تغییر کرد");
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                myConn.Close();
            }
        }
    }
}
