using System;
using System.Data;
using System.Data.OleDb;
using System.Windows;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winGartevelPath.xaml: the accounting data folders of the AsanPath
    /// table ([id], [Path]), which the secretary searches besides the folder in the settings.
    /// Each row is shown as a ucSinglePath whose remove button calls RemovePath.
    /// </summary>
    public partial class winGartevelPath : Window
    {
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);

        public winGartevelPath()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rows are read on Loaded, not in the constructor: every ucSinglePath makes a
        /// winGartevelPath of its own, which must not make ucSinglePaths in turn.
        /// </summary>
        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  [AsanPath]", con);
                da.Fill(ds, "AsanPath");
                stpPath.Children.Clear();
                foreach (DataRowView item in ds.Tables["AsanPath"].DefaultView)
                {
                    ucSinglePath uc = new ucSinglePath(this);
                    uc.Tag = Convert.ToInt32(item.Row.ItemArray[0]);
                    uc.txtPath.Text = item.Row.ItemArray[1].ToString();
                    stpPath.Children.Add(uc);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnAdd_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog openDlg = new System.Windows.Forms.FolderBrowserDialog();
                openDlg.ShowNewFolderButton = false;
                if (openDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK || openDlg.SelectedPath == "")
                    return;
                OleDbCommand cmd = new OleDbCommand("Insert into [AsanPath] ([Path]) values (?)", con);
                cmd.Parameters.AddWithValue("@Path", openDlg.SelectedPath);
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                Window_Loaded_1(null, null);
            }
            catch (Exception ex)
            {
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        public void RemovePath(ucSinglePath path)
        {
            try
            {
                if (MessageBox.Show("مسیر مورد نظر حذف گردد", "", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;
                OleDbCommand cmd = new OleDbCommand("delete from [AsanPath] where [id]=?", con);
                cmd.Parameters.AddWithValue("@id", path.Tag);
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
                stpPath.Children.Remove(path);
            }
            catch (Exception ex)
            {
                con.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
