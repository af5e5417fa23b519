/*
 * A WPF user control that lists message templates from the MessageFrame table and lets the user
 * delete one or open it for editing in a new tab. On load it reads every row into lstMessage as
 * csMessage objects and binds the list box to that list. Double-clicking an item adds a tab that
 * holds a ucEditMessage for it, with a ucRemoveTabItem as the tab header. The delete handler
 * removes the row by id and then drops the item from lstMessage. A panel item passed in by the
 * host is shown and expanded while an edit tab is active, and hidden while the search tab is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using SendMessageProject.Classes;
using System.Data.OleDb;
using System.Threading;
using System.Windows.Threading;


namespace SendMessageProject
{
    public partial class ucMessageEdit : UserControl
    {
        /// <summary>
        /// Backing list for lstEditMessage. It is a plain List with no change notification, so each
        /// change is followed by clearing ItemsSource and setting it again.
        /// </summary>
        public List<csMessage> lstMessage = new List<csMessage>();
        /// <summary>
        /// Created closed from the shared login connection string. The adapter in the Loaded
        /// handler opens and closes it for its own Fill; the delete handler opens and closes it
        /// explicitly.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        #region ucMessageEdit
        public ucMessageEdit()
        {
            InitializeComponent();
        }
        #endregion

        #region ucMessageEdit
        /// <summary>
        /// Host panel item whose visibility follows the selected tab. Only the constructor that
        /// takes a RadPanelBarItem sets it.
        /// </summary>
        private Telerik.Windows.Controls.RadPanelBarItem radpanelbaritemDate;

        public ucMessageEdit(Telerik.Windows.Controls.RadPanelBarItem _radpanelbaritemDate)
        {
            radpanelbaritemDate = _radpanelbaritemDate;

            InitializeComponent();
        }
        #endregion

        #region lstEditMessage_Loaded
        /// <summary>
        /// Sets the UI thread's culture to en-US before reading rows, so Convert.ToDateTime and
        /// other culture-dependent conversions use en-US rules; the change also stays in effect for
        /// later code on this thread.
        /// </summary>
        private void lstEditMessage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                DataSet Frame = new DataSet();
                OleDbDataAdapter Dacmessage = new OleDbDataAdapter("select * from  MessageFrame", con);
                Dacmessage.Fill(Frame, "MessageFrame");
                // Gives each item a 1-based running number in read order (the first row gets 1)
                // that is separate from the database id in column 0. Columns 1 and 2 are passed as
                // strings and column 3 as a date.
                int Item = 0;
                lstMessage.Clear();
                foreach (System.Data.DataRowView ss in Frame.Tables["MessageFrame"].DefaultView)//csMessage اشیی از جنس ازتک تک بهن
                {
                    lstMessage.Add(new csMessage(++Item, ss.Row.ItemArray[1].ToString(), ss.Row.ItemArray[2].ToString(), Convert.ToDateTime(ss.Row.ItemArray[3]), Convert.ToInt32(ss.Row.ItemArray[0])));
                }
                // Clearing ItemsSource first makes the list box drop its old view and reread
                // lstMessage.
                lstEditMessage.ItemsSource = null;
                lstEditMessage.ItemsSource = lstMessage;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001007" + ex, "خطا");
            }

        }
        #endregion

        #region lstEditMessage_MouseDoubleClick
        /// <summary>
        /// Each double-click adds a new tab, even for an item that already has one open. The
        /// ucRemoveTabItem header receives the tab control, the tab and the panel item.
        /// </summary>
        private void lstEditMessage_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (lstEditMessage.SelectedIndex == -1)
                    return;
                ucEditMessage ucedit = new ucEditMessage(lstEditMessage.SelectedItem as csMessage);  //ارسال آیتم انتخاب شده به کاربر کنترل پنل
                TabItem tbi = new TabItem();
                tbi.Content = ucedit;

                // The panel item is shown here because the new tab becomes the selected one, which
                // is not the search tab.
                radpanelbaritemDate.Visibility = System.Windows.Visibility.Visible;
                radpanelbaritemDate.IsExpanded = true;

                ucRemoveTabItem ucRemove = new ucRemoveTabItem(tbcMain, tbi, radpanelbaritemDate);

                ucRemove.lblName.Text = (lstEditMessage.SelectedItem as csMessage).title;   //بدست آوردن عنوان آیتم
                tbi.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tbi.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                tbi.Header = ucRemove; //اضافه نمودن سربر به تب آیتم
                tbi.IsSelected = true;
                tbcMain.Items.Add(tbi);    //اضافه نمودن تب به کنترل تب
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001008" + ex, "خطا");
            }
        }
        #endregion

        #region tbcMain_GotFocus_1
        /// <summary>
        /// Hides and collapses the host panel item while the search tab is selected, and shows and
        /// expands it for any other tab. tbiSearch_FocusableChanged applies the same rule.
        /// </summary>
        private void tbcMain_GotFocus_1(object sender, RoutedEventArgs e)
        {                                                                 ////مربوط به تاب
            try
            {
                if (tbiSearch.IsSelected)
                {
                    radpanelbaritemDate.Visibility = System.Windows.Visibility.Hidden;
                    radpanelbaritemDate.IsExpanded = false;
                }
                else
                {
                    radpanelbaritemDate.Visibility = System.Windows.Visibility.Visible;
                    radpanelbaritemDate.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001009" + ex, "خطا");
            }
        }
        #endregion

        #region lstEditMessage_SelectionChanged
        /// <summary>
        /// Enables delete once something is selected. Nothing here disables it again after the
        /// selection is cleared or the item is deleted.
        /// </summary>
        private void lstEditMessage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (lstEditMessage.SelectedIndex != -1)
                {
                    btnDelete.IsEnabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001010" + ex, "خطا");
            }
        }
        #endregion

        #region tbiSearch_FocusableChanged
        private void tbiSearch_FocusableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (tbiSearch.IsSelected)
                {
                    radpanelbaritemDate.Visibility = System.Windows.Visibility.Hidden;
                    radpanelbaritemDate.IsExpanded = false;
                }
                else
                {
                    radpanelbaritemDate.Visibility = System.Windows.Visibility.Visible;
                    radpanelbaritemDate.IsExpanded = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001011" + ex, "خطا");
            }
        }
        #endregion

        #region btnDelete_Click_1
        /// <summary>
        /// Asks for confirmation, then deletes the selected template's row by id and removes it
        /// from the list. The database delete runs first, so if it fails the item stays in the
        /// list.
        /// </summary>
        private void btnDelete_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstEditMessage.SelectedIndex != -1)
                {
                    if (MessageBox.Show("آیا میخواهید قالب مورد نظر را حذف نمایید", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == System.Windows.MessageBoxResult.Yes)
                    {
                        OleDbCommand cmd = new OleDbCommand(String.Format("delete from [MessageFrame] where id={0}", (lstEditMessage.SelectedItem as csMessage).id), con);
                        con.Open();
                        cmd.ExecuteNonQuery();
                        MessageBox.Show("قالب مورد نظر حذف گردید");
                        con.Close();

                        lstMessage.Remove(lstEditMessage.SelectedItem as csMessage);
                        lstEditMessage.ItemsSource = null;
                        lstEditMessage.ItemsSource = lstMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                // Closes the connection if the failure happened after Open.
                con.Close();
                MessageBox.Show("خطای شماره 101001012" + ex, "خطا");
            }
        }
        #endregion

        #region btnDelete_MouseEnter_1
        /// <summary>
        /// Swaps the delete button's hover image in; MouseLeave swaps it back.
        /// </summary>
        private void btnDelete_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMove.Visibility = System.Windows.Visibility.Visible;
            imgLeave.Visibility = System.Windows.Visibility.Hidden;
        }
        #endregion

        #region btnDelete_MouseLeave_1
        private void btnDelete_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMove.Visibility = System.Windows.Visibility.Hidden;
            imgLeave.Visibility = System.Windows.Visibility.Visible;
        }
        #endregion

        #region btnHelp_Click_1
        /// <summary>
        /// Same check as the other help button: the tutorial opens modally only if its file exists
        /// in the Help folder under winLoginUserNamePass.Direct.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            if (File.Exists(winLoginUserNamePass.Direct + @"\" + "Help" + @"\" + "EditFrame.exe"))
            {
                Help help = new Help("فیلم آموزشی اصلاح قالب پیام", "EditFrame.exe");
                help.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }
        #endregion

        #region btnHelp_MouseEnter_1
        /// <summary>
        /// Shows the large help image on hover; MouseLeave restores the small one.
        /// </summary>
        private void btnHelp_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Hidden;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }
        #endregion

        #region btnHelp_MouseLeave_1
        private void btnHelp_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Hidden;
        }
        #endregion
    }
}
