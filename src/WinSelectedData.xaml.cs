/*
 * Lets the user pick a data source. The Access option writes two OLE DB connection strings to
 * Connect.dll in the folder held by winLoginUserNamePass.Direct. The SQL option opens
 * winSelectSqlDataBase modally. Either way this window then closes, while Exit shuts down the
 * whole application.
 */
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for WinSelectedData.xaml
    /// </summary>
    public partial class winSelectedData
    {
        public winSelectedData()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        private void btnEnter_Click(object sender, RoutedEventArgs e)
        {
            // Value reads the nullable IsChecked and throws InvalidOperationException if it is
            // null.
            if (rdbAccess.IsChecked.Value)
            {
                // The file is overwritten on each click. Its first line points to
                // SubInformation.accdb and its second to MessageInformation.accdb, both under the
                // Data subfolder.
                TextWriter sw = new StreamWriter(winLoginUserNamePass.Direct + "\\Connect.dll");
                sw.WriteLine("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=YOUR_DB_PASSWORD;Data Source=" +
                             winLoginUserNamePass.Direct + "\\Data\\SubInformation.accdb;");
                sw.WriteLine("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=YOUR_DB_PASSWORD;Data Source=" +
                             winLoginUserNamePass.Direct + "\\Data\\MessageInformation.accdb;");
                sw.Close();
            }
            else if (rdbSql.IsChecked.Value)
            {
                var win = new winSelectSqlDataBase();
                // ShowDialog blocks until the SQL window closes, so Close below runs only after
                // that.
                win.ShowDialog();
            }
            // If neither option is checked, the window closes without writing anything.
            Close();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }
    }
}
