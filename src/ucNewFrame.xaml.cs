/*
 * A user control for composing a message template with a title and a body, which inserts it into
 * the MessageFrame table and then asks the main window to reload its message list. The title box
 * shows a placeholder while empty, and the save button is enabled only when a real title and a
 * non-empty body are present. Saving runs through the shared OleDb connection field, which is
 * opened and closed around each insert. The remaining handlers swap hover images on the buttons
 * and open a help dialog when help files are present.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data.OleDb;
using System.IO;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucNewFrame.xaml
    /// </summary>
    public partial class ucNewFrame : UserControl
    {
         public ucNewFrame()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Built from the login window's static connection string when the control is created, and
        /// reused for every save; it stays closed between saves.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        private void txtNewMessage_KeyDown_1(object sender, KeyEventArgs e)
        {
            try
            {
                // Return inserts a carriage return at the caret by rewriting the whole text.
                // Rewriting the text would otherwise move the caret, so it is placed one past the
                // insertion point: a caret at 5 becomes 6.
                if (e.Key == Key.Return)
                {
                    int b = txtNewMessage.CaretIndex;
                    txtNewMessage.Text = txtNewMessage.Text.Insert(b, "\r");
                    txtNewMessage.CaretIndex = b + 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001001" + ex, "خطا");
            }
        }

        private void txtTitle_LostFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Restores the placeholder title when the user leaves the box empty; the GotFocus
                // handler below clears it again, so the two keep the placeholder and real input
                // apart.
                if (txtTitle.Text == "")
                {
                    txtTitle.Text = "عنوان پیام";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001002" + ex, "خطا");
            }
        }

        private void txtTitle_GotFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtTitle.Text == "عنوان پیام")
                {
                    txtTitle.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001003" + ex, "خطا");
            }
        }

        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The fields are reset and the list is reloaded only when the insert succeeded, so
                // a failed save keeps the user's text.
                if (!SaveNewFrameMethod()) return;
                txtNewMessage.Text = "";
                txtTitle.Text = "عنوان پیام";
                MainWindow.LoadMessageList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001004" + ex, "خطا");
            }
        }
        private bool SaveNewFrameMethod()
        {
            try
            {
                // Forcing en-US makes the "tt" designator render as AM or PM with Latin digits.
                // This setting is left on the current thread after the method returns.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                // OleDb binds "?" markers by position, not by name, so the three AddWithValue
                // calls must stay in the Title, Message, DateSet order.
                OleDbCommand com = new OleDbCommand("Insert into MessageFrame  (Title,Message,DateSet) values (?,?,?) ", con);
                com.Parameters.AddWithValue("@Title", txtTitle.Text);
                com.Parameters.AddWithValue("@Message", txtNewMessage.Text);
                // The date is stored as text in 12-hour form, so 15:05 becomes "03:05 PM" after
                // the date part.
                com.Parameters.AddWithValue("@DateSet", DateTime.Now.ToString("yyyy-MM-dd hh:mm tt"));
                con.Open();
                com.ExecuteNonQuery();
                MessageBox.Show("پیام ثبت شد");
                con.Close();
                return true;
            }
            catch (Exception es)
            {
                // Closes the connection whether the failure happened before or after Open, so the
                // next save starts from a closed connection, and returns false so the caller keeps
                // the form unchanged.
                con.Close();
                MessageBox.Show(es.Message, "خطا");
                return false;
            }
        }

        private void txtTitle_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The save button is enabled only when the title is not the placeholder and the
                // body is not empty; the next check also disables it for an empty title, which can
                // occur while the box has focus.
                if (txtTitle.Text != "عنوان پیام" && txtNewMessage.Text != "")
                {
                    btnSave.IsEnabled = true;
                }
                else
                {
                    btnSave.IsEnabled = false;
                }
                if (txtTitle.Text == "")
                {
                    btnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001005" + ex, "خطا");
            }
        }

        private void txtNewMessage_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Applies the same placeholder and empty-body rule when the body changes, so
                // typing in either box updates the button.
                if (txtTitle.Text != "عنوان پیام" && txtNewMessage.Text != "")
                {
                    btnSave.IsEnabled = true;
                }
                else
                {
                    btnSave.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001006" +ex,"خطا");
            }
        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
        }

        private void btnNew_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting both texts raises the TextChanged handlers, which disable the save
                // button because the body is now empty.
                txtNewMessage.Text = "";
                txtTitle.Text = "عنوان پیام";
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001007" + ex,"خطا");
            }
        }

        private void btnNew_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The two images act as a hover pair: exactly one is visible at a time, and MouseLeave
            // restores the other.
            imgmove.Visibility = Visibility.Visible;
            imgLeave.Visibility = Visibility.Collapsed;
        }

        private void btnNew_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgmove.Visibility = Visibility.Collapsed;
            imgLeave.Visibility = Visibility.Visible;
        }

        private void btnSave_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMoveSave.Visibility = Visibility.Visible;
            imgLeaveSave.Visibility = Visibility.Collapsed;
        }

        private void btnSave_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgMoveSave.Visibility = Visibility.Collapsed;
            imgLeaveSave.Visibility = Visibility.Visible;
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            // The dialog opens if either help video exists under the application's Help folder, so
            // it may list an entry whose file is missing.
            if (File.Exists(winLoginUserNamePass.Direct + "\\Help\\CreateFrameStatic.exe") || File.Exists(winLoginUserNamePass.Direct + "\\Help\\CreateFrameChange.exe"))
            {
                Help h = new Help("فیلم آموزشی ساخت قالب ثابت", "CreateFrameStatic.exe", "فیلم آموزشی ساخت قالب متغییر", "CreateFrameChange.exe");
                h.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

        private void btnHelp_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Collapsed;
            imgLargeHelp.Visibility = Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Visible;
            imgLargeHelp.Visibility = Visibility.Collapsed;
        }
    }
}
