/*
 * Lets the user point the program at a SQL Server, lists the databases there that the data context
 * can read, and saves the chosen connection. A test builds a SqlClient connection string from the
 * server box plus either the user name and password or Windows authentication, reads
 * sys.databases, and keeps only the names whose three DataClasses1DataContext tables can be
 * queried. Saving writes a SQLOLEDB connection string for the selected database to a file under
 * winLoginUserNamePass.Direct, then closes the window. The local checkbox picks Windows
 * authentication, and the credential boxes are enabled only while it is unchecked.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Media;
using Microsoft.Win32;
using System.Data;
using System.Data.Common;
using System.Text;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winSelectSqlDataBase.xaml
    /// </summary>
    public partial class winSelectSqlDataBase : Window
    {
        public winSelectSqlDataBase()
        {
            InitializeComponent();
        }

        private void Refresh_text_enabled()
        {
            // The checkbox events may fire while InitializeComponent is still building the window,
            // before the text boxes exist, so the method returns while either is null.
            if (txtUserName == null || txtPassword == null) return;
            if (chkLocalDB.IsChecked == true)
            {
                txtUserName.IsEnabled = false;
                txtPassword.IsEnabled = false;
            }
            else
            {
                txtUserName.IsEnabled = true;
                txtPassword.IsEnabled = true;
            }
        }
        private void chkLocalDB_Unchecked(object sender, RoutedEventArgs e)
        {
            Refresh_text_enabled();
        }

        private void chkLocalDB_Checked(object sender, RoutedEventArgs e)
        {
            Refresh_text_enabled();
        }

        private void txtServerAddress_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
             winAddNewDataBase w = new winAddNewDataBase();
            w.ShowDialog();
        }

        private void btnTest_Click(object sender, RoutedEventArgs e)
        {
            TestConnection();
        }

        void TestConnection()
        {
            // The list is cleared first, so names from an earlier test never stay behind.
            cmbDatabaseName.Items.Clear();
            string ConnectionString;
            System.Data.SqlClient.SqlConnectionStringBuilder csb = new System.Data.SqlClient.SqlConnectionStringBuilder();
            csb.DataSource = txtServerAddress.Text;
            // IsChecked is a nullable bool, so an indeterminate (null) state fails this test and
            // falls through to integrated security.
            if (chkLocalDB.IsChecked == false)
            {
                csb.UserID = txtUserName.Text;
                csb.Password = txtPassword.Text;
            }
            else
            {
                csb.IntegratedSecurity = true;
            }
            ConnectionString = csb.ConnectionString;
            System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(ConnectionString);
            try
            {
                cnn.Open();

                System.Data.SqlClient.SqlDataReader rdr = null;
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("select  * from sys.databases", cnn);
                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {

                    string name = rdr["Name"].ToString();
                    // Each database gets its own connection string, copied from the server string
                    // with only the catalog changed.
                    System.Data.SqlClient.SqlConnectionStringBuilder dbCsb = new System.Data.SqlClient.SqlConnectionStringBuilder(ConnectionString);
                    dbCsb.InitialCatalog = name;
                    string conn = dbCsb.ConnectionString;
                    try
                    {
                        using (DataClasses1DataContext db = new DataClasses1DataContext(conn))
                        {
                            // Loading these three tables is the probe. A database that lacks any
                            // of them throws, and the catch below skips it, so only databases with
                            // the expected tables are listed.
                            db.GartevelPaths.ToList();
                            db.RegionPostallCodes.ToList();
                            db.AccessUsers.ToList();
                            cmbDatabaseName.Items.Add(name);
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
                cnn.Close();
            }
            catch (Exception ee)
            {
                // A failure while opening the server connection or reading sys.databases ends the
                // listing, but names already added stay in the combo box.
                cnn.Close();
                MessageBox.Show("خطا در برقراری اطلاعات", ee.Message);
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Saving needs a selected database. Unless the local checkbox is on, it also needs a
            // non-blank user name, server and password. If these are missing, the click does
            // nothing.
            if (cmbDatabaseName.SelectedIndex != -1 && (chkLocalDB.IsChecked.Value || (txtUserName.Text.Trim() != "" && txtServerAddress.Text.Trim() != "" && txtPassword.Text.Trim() != "")))
            {

                // StreamWriter replaces any file already at this path.
                System.IO.TextWriter writer = new  System.IO.StreamWriter(winLoginUserNamePass.Direct + "\\Connect.dll");
                if (chkLocalDB.IsChecked.Value)
                {
                    // With Windows authentication, a blank server box becomes ".", which means the
                    // local default instance.
                    string line = BuildOleDbConnectionString(true, null, null, cmbDatabaseName.SelectedItem?.ToString(), (txtServerAddress.Text.Trim() == "" ? "." : txtServerAddress.Text.Trim()));
                    // The same string is written on two lines.
                    writer.WriteLine(line);
                    writer.WriteLine(line);
                }
                else
                {
                    string line = BuildOleDbConnectionString(false, txtUserName.Text, txtPassword.Text, cmbDatabaseName.SelectedItem?.ToString(), txtServerAddress.Text);
                    writer.WriteLine(line);
                    writer.WriteLine(line);
                }
                writer.Close();

                this.Close();
            }
        }

        /// <summary>
        /// AppendKeyValuePair puts ";" between pairs and quotes values where needed, and null
        /// arguments become empty values. Integrated mode adds SSPI and leaves out the user and
        /// password. Example: integrated, catalog Shop and source "." give
        /// Provider=SQLOLEDB;Integrated Security=SSPI;Persist Security Info=False;Initial
        /// Catalog=Shop;Data Source=.
        /// </summary>
        private static string BuildOleDbConnectionString(bool integrated, string userName, string password, string catalog, string dataSource)
        {
            StringBuilder sb = new StringBuilder();
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "Provider", "SQLOLEDB");
            if (integrated)
                DbConnectionStringBuilder.AppendKeyValuePair(sb, "Integrated Security", "SSPI");
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "Persist Security Info", "False");
            if (!integrated)
            {
                DbConnectionStringBuilder.AppendKeyValuePair(sb, "User ID", userName ?? "");
                DbConnectionStringBuilder.AppendKeyValuePair(sb, "password", password ?? "");
            }
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "Initial Catalog", catalog ?? "");
            DbConnectionStringBuilder.AppendKeyValuePair(sb, "Data Source", dataSource ?? "");
            return sb.ToString();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // DragMove lets the user drag the window by any point pressed with the left button.
            this.DragMove();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // Exit shuts down the whole application, not just this window.
            System.Windows.Application.Current.Shutdown();
        }

    }
}
