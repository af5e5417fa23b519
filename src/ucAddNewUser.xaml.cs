/*
 * Provides the form for creating a new user or editing an existing one, including which ribbon
 * components are recorded against that user. The constructor picks the mode: with a csReportUser
 * it edits, and without one it creates. When the access grid loads, it walks the ribbon given to
 * the constructor and builds one csAccessUser row per button. In edit mode it then clears Active
 * on the rows whose names are stored in AccessUser for the user. Saving checks the Config table
 * for a duplicate name or id, writes the Config row, and rewrites that user's AccessUser rows from
 * the grid rows whose Active is not true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data;
using System.Data.OleDb;
using Telerik.Windows.Controls;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucAddNewUser.xaml
    /// </summary>
    public partial class ucAddNewUser : UserControl
    {
        #region Defines
        /// <summary>
        /// Ribbon whose tabs, groups and buttons fill the access grid; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        Telerik.Windows.Controls.RadRibbonView radribbonviewTop = null;
        /// <summary>
        /// Record being edited; it is set only by the three-argument constructor, together with
        /// report = true.
        /// </summary>
        private csReportUser user;
        /// <summary>
        /// True only while the password box and the repeat box hold the same text; only the two
        /// password handlers update it.
        /// </summary>
        bool flag = false;
        /// <summary>
        /// Chooses edit mode (true) or create mode (false) in the load, save and help handlers.
        /// </summary>
        bool report = false;
        /// <summary>
        /// Rows bound to grdAccess, rebuilt from the ribbon each time the grid loads.
        /// </summary>
        List<csAccessUser> listButton = new List<csAccessUser>();
        /// <summary>
        /// Component names read from AccessUser for the edited user; it is only used to match grid
        /// rows by name.
        /// </summary>
        List<csAccessUser> listAccess = new List<csAccessUser>();
        int Id = 0;
        /// <summary>
        /// Set by the duplicate scan in btnSave_Click_1 and cleared only when a duplicate message
        /// is shown.
        /// </summary>
        bool repeatUser = false;
        bool repeatId = false;
        /// <summary>
        /// Connection shared by the save handler, which opens and closes it around its commands and
        /// also closes it in its catch block.
        /// </summary>
        System.Data.OleDb.OleDbConnection con = new System.Data.OleDb.OleDbConnection(winLoginUserNamePass.connection);
        #endregion

        #region Constractor
        /// <summary>
        /// Create mode without a ribbon: the user number is left editable even though automatic
        /// numbering starts checked.
        /// </summary>
        public ucAddNewUser()
        {
            this.InitializeComponent();
            this.flag = false;
            this.report = false;
            this.stpAuto.Visibility = Visibility.Visible;
            this.chkAuto.IsChecked = true;
            this.txtUserNum.IsReadOnly = false;
        }
        /// <summary>
        /// Create mode with a ribbon: automatic numbering is shown and checked, and the user number
        /// box is read-only.
        /// </summary>
        public ucAddNewUser(Telerik.Windows.Controls.RadRibbonView _radribbonviewTop)
        {
            this.InitializeComponent();
            this.flag = false;
            this.radribbonviewTop = _radribbonviewTop;
            this.report = false;
            this.stpAuto.Visibility = Visibility.Visible;
            this.chkAuto.IsChecked = true;
            this.txtUserNum.IsReadOnly = true;
        }
        /// <summary>
        /// Edit mode: automatic numbering is hidden and unchecked, because the id comes from the
        /// edited record and cannot be changed.
        /// </summary>
        public ucAddNewUser(Telerik.Windows.Controls.RadRibbonView _radribbonviewTop, csReportUser _user)
        {
            this.InitializeComponent();
            this.flag = false;
            this.radribbonviewTop = _radribbonviewTop;
            this.report = true;
            this.user = _user;
            this.stpAuto.Visibility = Visibility.Hidden;
            this.chkAuto.IsChecked = false;
            this.txtUserNum.IsReadOnly = true;
            // For the record whose id is 1, the access grid and the name box are disabled, so only
            // the password and phone number can be changed.
            if (user.id == 1)
            {
                grdAccess.IsEnabled = false;
                this.txtUserName.IsEnabled = false;
            }
            else
            {
                grdAccess.IsEnabled = true;
                this.txtUserName.IsEnabled = true;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Enables Save only when the name and both password boxes are non-empty and flag says the
        /// passwords match; flag itself is not recomputed here.
        /// </summary>
        private void txtUserName_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (this.txtUserName.Text != "" && txtUserPass.Password != "" && txtUserPassRepeat.Password != "" && flag)
                {
                    this.btnSave.IsEnabled = true;
                }
                else
                {
                    this.btnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002" + ex, "خطا");
            }
        }
        /// <summary>
        /// Recomputes flag and then applies the same Save rule as the name handler. Example: "ab"
        /// and "abc" give flag false, so Save stays disabled.
        /// </summary>
        private void txtUserPass_PasswordChanged_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.txtUserPassRepeat.Password == this.txtUserPass.Password)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
                if (this.txtUserName.Text != "" && this.txtUserPass.Password != "" && this.txtUserPassRepeat.Password != "" && flag)
                {
                    this.btnSave.IsEnabled = true;
                }
                else
                {
                    this.btnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002" + ex, "خطا");
            }
        }
        /// <summary>
        /// Mirror of the password handler, so the match is rechecked whichever of the two boxes is
        /// edited last.
        /// </summary>
        private void txtUserPassRepeat_PasswordChanged_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.txtUserPassRepeat.Password == this.txtUserPass.Password)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
                if (this.txtUserName.Text != "" && this.txtUserPass.Password != "" && this.txtUserPassRepeat.Password != "" && flag)
                {
                    this.btnSave.IsEnabled = true;
                }
                else
                {
                    this.btnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002" + ex, "خطا");
            }

        }
        /// <summary>
        /// Builds the access list from the ribbon. The casts expect each button's Content to be a
        /// StackPanel with a TextBlock at child index 1. Any other shape throws, which the catch
        /// below reports.
        /// </summary>
        private void grdAccess_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clearing first keeps repeated Loaded events from adding each button twice.
                listButton.Clear();
                foreach (var element in this.radribbonviewTop.Items)
                {
                    if (element is RadRibbonTab)
                    {
                        foreach (var group in (element as RadRibbonTab).Items)
                        {
                            if (group is RadRibbonGroup)
                            {
                                foreach (var button in (group as RadRibbonGroup).Items)
                                {
                                    if (button is RadButtonGroup)
                                    {
                                        // For a button group, only its first item is listed, using
                                        // that item's Name and label text.
                                        listButton.Add(new csAccessUser(((button as RadButtonGroup).Items[0] as RadRibbonButton).Name.ToString(), (((((button as RadButtonGroup).Items[0] as RadRibbonButton).Content as StackPanel).Children[1] as TextBlock).Text.ToString()), true));
                                    }
                                    else if (button is RadRibbonButton)
                                    {
                                        // The button named btnRecovery is left out of the list, so
                                        // it never gets an AccessUser row from this form.
                                        if ((button as RadRibbonButton).Name.ToString() != "btnRecovery")
                                        {
                                            // When the group has a header, the label is prefixed
                                            // with it. Example: header "Reports" and text "Daily"
                                            // give "Reports--->Daily".
                                            listButton.Add(new csAccessUser((button as RadRibbonButton).Name.ToString(), ((group as RadRibbonGroup).Header != null ? (group as RadRibbonGroup).Header.ToString() + "--->" + ((((button as RadRibbonButton).Content as StackPanel).Children[1] as TextBlock).Text.ToString()) : (((button as RadRibbonButton).Content as StackPanel).Children[1] as TextBlock).Text.ToString()), true));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                grdAccess.ItemsSource = listButton;
                // In edit mode, stored rows are applied on top of the freshly built list, which is
                // why they are read after ItemsSource is set.
                if (report == true)
                {
                    System.Data.OleDb.OleDbConnection _con = new System.Data.OleDb.OleDbConnection(winLoginUserNamePass.connection);
                    System.Data.DataSet _dsProduct = new System.Data.DataSet();
                    // The user id is formatted straight into the SQL text; it comes from the
                    // csReportUser record, not from a text box.
                    System.Data.OleDb.OleDbDataAdapter _OleDbDataAdapterProduct = new System.Data.OleDb.OleDbDataAdapter(string.Format("select * from AccessUser where UserId={0}", user.id), _con);
                    _OleDbDataAdapterProduct.Fill(_dsProduct, "AccessUser");
                    listAccess.Clear();
                    foreach (DataRowView _dataRow in _dsProduct.Tables["AccessUser"].DefaultView)
                    {
                        // Column index 1 of each AccessUser row is taken as the component name;
                        // the empty text and true are only placeholders for matching.
                        listAccess.Add(new csAccessUser(_dataRow.Row.ItemArray[1].ToString(), "", true));
                    }
                    foreach (var item in listAccess)
                    {
                        // Rows are matched on Name, and each match has Active cleared. A stored
                        // name that no longer exists in the ribbon matches nothing and is ignored.
                        foreach (var it in grdAccess.Items)
                        {
                            if (item.Name.ToString() == (it as csAccessUser).Name.ToString())
                            {
                                (it as csAccessUser).Active = false;
                            }
                        }
                    }
                    // The grid is refreshed so the changed Active values are shown.
                    grdAccess.Items.Refresh();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002" + ex, "خطا");
            }
        }
        /// <summary>
        /// In edit mode, fills the boxes from the record. Setting both password boxes fires the
        /// password handlers, which set flag to true.
        /// </summary>
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.report)
                {
                    this.txtUserNum.Text = this.user.id.ToString();
                    this.txtTell.Text = this.user.Tell;
                    this.txtUserName.Text = this.user.UserName;
                    this.txtUserPass.Password = this.user.Pass;
                    this.txtUserPassRepeat.Password = this.user.Pass;
                    this.stpAuto.Visibility = Visibility.Hidden;
                    this.chkAuto.IsChecked = false;
                    this.txtUserNum.IsReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002" + ex, "خطا");
            }

        }

        /// <summary>
        /// Reads all of Config to look for duplicates, using column 0 as the id and column 1 as the
        /// name, then either updates the edited user or inserts a new one.
        /// </summary>
        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                DataSet _ds = new DataSet();
                OleDbDataAdapter _oleDbDataAdapter = new OleDbDataAdapter("select * from Config", this.con);
                _oleDbDataAdapter.Fill(_ds, "Config");
                listAccess.Clear();
                if (this.report)
                {
                    foreach (DataRowView _dataRow in _ds.Tables["Config"].DefaultView)
                    {
                        // In edit mode, duplicates are checked only when the name has changed, so
                        // saving under the unchanged name is not flagged.
                        if (this.txtUserName.Text != this.user.UserName)
                        {
                            if (_dataRow.Row.ItemArray[1].ToString() == this.txtUserName.Text)
                            {
                                this.repeatUser = true;
                            }
                            if (_dataRow.Row.ItemArray[0].ToString() == this.txtUserNum.Text)
                            {
                                this.repeatId = true;
                            }
                        }
                    }
                }
                else
                {
                    foreach (DataRowView _dataRow in _ds.Tables["Config"].DefaultView)
                    {
                        if (_dataRow.Row.ItemArray[1].ToString() == this.txtUserName.Text)
                        {
                            this.repeatUser = true;
                        }
                        if (_dataRow.Row.ItemArray[0].ToString() == this.txtUserNum.Text)
                        {
                            this.repeatId = true;
                        }
                    }
                }
                // In edit mode, only repeatUser blocks the save.
                if (this.report)
                {
                    if (!this.repeatUser)
                    {
                        OleDbCommand _cmdReportSave;
                        // OleDb binds ? placeholders by position, so the parameters must be added
                        // in the same order as the columns, with id last.
                        _cmdReportSave = new OleDbCommand(@"UPDATE [Config] SET [FullName]=?,[Value]=?,[Tell]=? where id=?", this.con);
                        _cmdReportSave.Parameters.AddWithValue("@FullName", this.txtUserName.Text);
                        _cmdReportSave.Parameters.AddWithValue("@Value", this.txtUserPass.Password);
                        _cmdReportSave.Parameters.AddWithValue("@Tell", this.txtTell.Text);
                        _cmdReportSave.Parameters.AddWithValue("@id", Convert.ToInt32(this.txtUserNum.Text));
                        // The update, the delete and all inserts run on one open connection, and
                        // the connection is closed only after the last insert.
                        this.con.Open();
                        _cmdReportSave.ExecuteNonQuery();
                        // Existing AccessUser rows are deleted before the grid is written back, so
                        // the stored set always matches the grid rather than growing with each
                        // save.
                        OleDbCommand _cmdDelAcUser = new OleDbCommand(String.Format("delete from AccessUser where UserId={0}", Convert.ToInt32(this.txtUserNum.Text)), this.con);
                        _cmdDelAcUser.ExecuteNonQuery();
                        OleDbCommand _cmdInsertAcUser = new OleDbCommand();
                        _cmdInsertAcUser.Connection = this.con;
                        foreach (var item in grdAccess.Items)
                        {
                            // Only rows whose Active is not true are stored; the command object is
                            // reused, and its parameters are cleared on each pass.
                            if ((item as csAccessUser).Active != true)
                            {
                                _cmdInsertAcUser.CommandText = "Insert into AccessUser  ([ComponentName],[UserId])values (?,?) ";
                                _cmdInsertAcUser.Parameters.Clear();
                                _cmdInsertAcUser.Parameters.AddWithValue("@ComponentName", (item as csAccessUser).Name);
                                _cmdInsertAcUser.Parameters.AddWithValue("@UserId", Convert.ToInt32(this.txtUserNum.Text.Trim()));
                                _cmdInsertAcUser.ExecuteNonQuery();

                            }
                        }
                        this.con.Close();
                        MessageBox.Show("تغییرات اعمال شد");
                    }
                    else if (this.repeatUser)
                    {
                        if (this.repeatUser)
                        {
                            MessageBox.Show("این نام کاربری موجود است");
                            this.repeatId = false;
                            this.repeatUser = false;
                        }
                    }
                }
                else
                    if (this.txtUserNum.Text.Trim() != "" && this.txtUserName.Text.Trim() != "")
                    {
                        // In create mode, either a duplicate name or a duplicate id blocks the
                        // insert.
                        if (!this.repeatUser && !this.repeatId)
                        {
                            if (this.txtUserNum.Text.Trim() != "" && this.txtUserName.Text.Trim() != "")
                            {
                                // Four positional parameters, matching the column order id,
                                // FullName, Value, Tell.
                                OleDbCommand _cmdConfig = new OleDbCommand("Insert into Config  ([id],[FullName],[Value],[Tell]) values (?,?,?,?) ", this.con);
                                _cmdConfig.Parameters.AddWithValue("@id", Convert.ToInt32(this.txtUserNum.Text.Trim()));
                                _cmdConfig.Parameters.AddWithValue("@FullName", this.txtUserName.Text);
                                _cmdConfig.Parameters.AddWithValue("@Value", this.txtUserPass.Password);
                                _cmdConfig.Parameters.AddWithValue("@Tell", this.txtTell.Text);
                                this.con.Open();
                                _cmdConfig.ExecuteNonQuery();
                                this.con.Close();
                                // The AccessUser inserts use their own open/close around the loop,
                                // after the Config insert has been committed and its connection
                                // closed.
                                OleDbCommand _cmdInsert = new OleDbCommand();
                                _cmdInsert.Connection = this.con;
                                this.con.Open();
                                foreach (var item in grdAccess.Items)
                                {
                                    if ((item as csAccessUser).Active != true)
                                    {
                                        _cmdInsert.CommandText = "Insert into AccessUser  ([ComponentName],[UserId])values (?,?) ";
                                        _cmdInsert.Parameters.Clear();
                                        _cmdInsert.Parameters.AddWithValue("@ComponentName", (item as csAccessUser).Name);
                                        _cmdInsert.Parameters.AddWithValue("@UserId", Convert.ToInt32(this.txtUserNum.Text.Trim()));
                                        _cmdInsert.ExecuteNonQuery();

                                    }
                                }
                                this.con.Close();
                                MessageBox.Show("کاربر جدید ثبت شد");
                                // Prepares for the next user. With automatic numbering on, the
                                // first free id is recomputed; otherwise the typed number is
                                // increased by one (7 becomes 8).
                                if (this.chkAuto.IsChecked == true)
                                    chkAuto_Checked_1(null, null);
                                else
                                    this.txtUserNum.Text = (Convert.ToInt32(this.txtUserNum.Text) + 1).ToString();
                                this.txtUserName.Text = "";
                                this.txtUserPass.Password = "";
                                this.txtUserPassRepeat.Password = "";
                                this.txtTell.Text = "";
                                // All rows are set back to Active = true so the next user starts
                                // with no stored components.
                                foreach (var item in grdAccess.Items)
                                {
                                    (item as csAccessUser).Active = true;
                                }
                                grdAccess.Items.Refresh();
                            }
                            else
                            {
                                MessageBox.Show("شماره کاربر یا نام کاربر را وارد نمایید");
                            }
                        }
                        else if (this.repeatUser || this.repeatId)
                        {
                            // After the duplicate message, both flags are reset so the next click
                            // starts from a clean scan.
                            MessageBox.Show("شماره کاربری یا نام کاربری تکراری است");
                            this.repeatId = false;
                            this.repeatUser = false;
                        }
                    }
            }
            catch (Exception ex)
            {
                // Closes the shared connection so that a failure partway through a save does not
                // leave it open for the next click.
                this.con.Close();
                MessageBox.Show("خطای شماره 101002" + ex, "خطا");
            }
        }
        /// <summary>
        /// Fills txtUserNum with the first free id after the lowest existing one. It is also called
        /// directly, with null arguments, after a successful insert.
        /// </summary>
        private void chkAuto_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                this.txtUserNum.IsReadOnly = true;
                this.txtUserNum.Text = "";
                System.Data.OleDb.OleDbConnection _con = new System.Data.OleDb.OleDbConnection(winLoginUserNamePass.connection);
                System.Data.DataSet _dsProduct = new System.Data.DataSet();
                // Rows are ordered by id so that neighbouring rows can be compared for gaps.
                System.Data.OleDb.OleDbDataAdapter _OleDbDataAdapterProduct = new System.Data.OleDb.OleDbDataAdapter("select * from  Config order by id", _con);
                _OleDbDataAdapterProduct.Fill(_dsProduct, "Config");
                int max = 0;
                // Stops at the first gap. Example: ids 1, 2, 3, 5 give 3 + 1 = 4, and ids 1, 2, 3
                // reach the last row and give 4. An id below the first row is never chosen. With
                // no rows the loop never runs, so 0 is shown.
                for (int i = 0; i <= _dsProduct.Tables[0].Rows.Count - 1; i++)
                {
                    if (i == _dsProduct.Tables[0].Rows.Count - 1)
                    {
                        max = Convert.ToInt32(_dsProduct.Tables[0].Rows[i].ItemArray[0]) + 1;
                        break;
                    }
                    else if (Convert.ToInt32(_dsProduct.Tables[0].Rows[i + 1].ItemArray[0]) - Convert.ToInt32(_dsProduct.Tables[0].Rows[i].ItemArray[0]) > 1)
                    {
                        max = Convert.ToInt32(_dsProduct.Tables[0].Rows[i].ItemArray[0]) + 1;
                        break;
                    }
                }

                this.txtUserNum.Text = max.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002" + ex, "خطا");
            }
        }
        /// <summary>
        /// Switching to manual numbering empties the box and makes it editable.
        /// </summary>
        private void chkAuto_Unchecked(object sender, RoutedEventArgs e)
        {
            this.txtUserNum.Text = "";
            this.txtUserNum.IsReadOnly = false;
        }
        /// <summary>
        /// Rejects any typed text that Convert.ToInt32 cannot parse, so letters and a lone "-" are
        /// blocked while digits pass.
        /// </summary>
        private void txtUserNum_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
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
        /// Swaps the small and large save images on hover; MouseLeave swaps them back.
        /// </summary>
        private void btnSave_MouseEnter_1(object sender, MouseEventArgs e)
        {
            this.imgsmalSave.Visibility = Visibility.Hidden;
            this.imglargeSave.Visibility = Visibility.Visible;
        }
        private void btnSave_MouseLeave_1(object sender, MouseEventArgs e)
        {
            this.imgsmalSave.Visibility = Visibility.Visible;
            this.imglargeSave.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Opens the tutorial that matches the mode, from the Help folder under
        /// winLoginUserNamePass.Direct, and shows a message when the file is missing.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            if (report)
            {
                if (System.IO.File.Exists(winLoginUserNamePass.Direct + "\\Help\\EditUser.exe"))
                {
                    Help _win = new Help("فیلم آموزشی ویرایش کاربران", "EditUser.exe");
                    _win.ShowDialog();
                }
                else
                {
                    MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
                }
            }
            else
            {
                if (System.IO.File.Exists(winLoginUserNamePass.Direct + "\\Help\\NewUser.exe"))
                {
                    Help _win = new Help("فیلم آموزشی ساخت کاربران", "NewUser.exe");
                    _win.ShowDialog();
                }
                else
                {
                    MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
                }
            }
        }
        /// <summary>
        /// Same small/large image swap on hover as the save button.
        /// </summary>
        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            this.imgSmalHelp.Visibility = Visibility.Hidden;
            this.imgLargeHelp.Visibility = Visibility.Visible;
        }
        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            this.imgSmalHelp.Visibility = Visibility.Visible;
            this.imgLargeHelp.Visibility = Visibility.Hidden;
        }
        #endregion
    }
}
