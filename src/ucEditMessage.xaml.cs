/*
 * Edits one stored message frame. The frame's title and text fill two text boxes, and the handlers
 * on those boxes keep the save button enabled only while the edit is valid and differs from the
 * loaded frame. Saving writes the title, the text and a timestamp back to the MessageFrame row
 * with the frame's id. The frame passed to the first constructor is read by the load, change and
 * save handlers, and UserControl_Loaded_1 fills the boxes so they start out equal to it. The save
 * and help buttons swap a small and a large help image on hover, and help opens a training video
 * window when its file exists.
 */
namespace SendMessageProject
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System;
    using System.Windows.Input;
    using System.Data.OleDb;
    using System.Globalization;
    using System.Threading;
    using SendMessageProject.Classes;
    using Telerik.Windows.Controls;

    public partial class ucEditMessage : UserControl, IComponentConnector
    {
        /// <summary>
        /// Connection built from the login window's shared connection string; it is opened and
        /// closed only inside btnSave_Click_1.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);

        /// <summary>
        /// Frame being edited: its title and message are the baseline the change checks compare
        /// against, and its id picks the row to update.
        /// </summary>
        csMessage messageFrame;
        public ucEditMessage(csMessage _messageFrame)
        {
            messageFrame = _messageFrame;
            this.InitializeComponent();
        }
        public ucEditMessage()
        {
            this.InitializeComponent();
        }

        #region Fuction

        /// <summary>
        /// An empty title gets the placeholder title text back and disables saving; otherwise
        /// saving is re-enabled if the message is not empty and the title or message differs from
        /// the loaded frame.
        /// </summary>
        private void txtTitleEdit_LostFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtTitleEdit.Text == "")
                {
                    txtTitleEdit.Text = "عنوان پیام";
                    btnSave.IsEnabled = false;
                }
                else if (txtNewMessage.Text != "" && (txtNewMessage.Text != messageFrame.message || txtTitleEdit.Text != messageFrame.title))
                    btnSave.IsEnabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001013" + ex.ToString(), "خطا");
            }
        }
        private void txtTitleEdit_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Saving needs a real title (not the placeholder), a non-empty message, and at
                // least one field changed from the stored frame.
                if (txtTitleEdit.Text != "عنوان پیام" && txtNewMessage.Text != "" && (txtNewMessage.Text != messageFrame.message || txtTitleEdit.Text != messageFrame.title))
                {
                    btnSave.IsEnabled = true;
                }
                else
                    btnSave.IsEnabled = false;
                // This check is needed because an empty title passes the test above: an empty
                // string is not the placeholder and differs from the stored title, so the button
                // would otherwise be enabled right after GotFocus clears the box.
                if (txtTitleEdit.Text == "")
                    btnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001014" + ex.ToString(), "خطا");
            }

        }
        private void txtTitleEdit_GotFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears the placeholder on focus so typing starts from an empty box; a real title
                // is left as it is.
                if (txtTitleEdit.Text == "عنوان پیام")
                    txtTitleEdit.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001015" + ex.ToString(), "خطا");
            }
        }
        private void txtNewMessage_KeyDown_1(object sender, KeyEventArgs e)
        {
            try
            {
                // Return inserts a carriage return at the caret by hand. Assigning Text moves the
                // caret, so it is put back one past the insertion point, e.g. caret 5 inserts at
                // index 5 and ends at 6.
                if (e.Key == Key.Return)
                {
                    int p = txtNewMessage.CaretIndex;
                    txtNewMessage.Text = txtNewMessage.Text.Insert(p, "\r");
                    txtNewMessage.CaretIndex = p + 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001016" + ex.ToString(), "خطا");
            }
        }
        private void txtNewMessage_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Same save rule as in the title handler, without the separate empty-title check.
                if (txtTitleEdit.Text != "عنوان پیام" && txtNewMessage.Text != "" && (txtNewMessage.Text != messageFrame.message || txtTitleEdit.Text != messageFrame.title))
                {
                    btnSave.IsEnabled = true;
                }
                else
                    btnSave.IsEnabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001017" + ex.ToString(), "خطا");
            }
        }
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Filling the boxes raises their TextChanged handlers; both boxes now equal the
                // frame, so the save button starts disabled.
                txtTitleEdit.Text = messageFrame.title;
                txtNewMessage.Text = messageFrame.message;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001018" + ex.ToString(), "خطا");
            }
        }

        #endregion

        #region Event Function
        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The thread is switched back to PersianCulture after the update. en-US is set
                // here so the timestamp is formatted with en-US digits and AM/PM designators, e.g.
                // 14:05 becomes 02:05 PM.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                con.Open();
                // OleDb binds ? placeholders by position, so the parameters must be added in the
                // order Title, Message, DateSet, id; the @ names play no part in matching.
                OleDbCommand cmd = new OleDbCommand("UPDATE [MessageFrame] SET Title=?,Message=?,DateSet=? where id=?", con);
                cmd.Parameters.AddWithValue("@Title", txtTitleEdit.Text);
                cmd.Parameters.AddWithValue("@Message", txtNewMessage.Text);
                cmd.Parameters.AddWithValue("@DateSet", System.DateTime.Now.ToString("yyyy-MM-dd hh:mm tt"));
                cmd.Parameters.AddWithValue("@id", messageFrame.id);
                cmd.ExecuteNonQuery();
                MessageBox.Show("تغییرات اعمال شد");
                con.Close();
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
            }
            catch (Exception ex)
            {
                // On failure the connection is closed and the Persian culture restored, the same
                // cleanup as the success path, before the numbered error is shown.
                con.Close();
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                MessageBox.Show("خطای شماره 101001019" + ex.ToString(), "خطا");
            }
        }

        /// <summary>
        /// Hovering save or help shows the large help image in place of the small one; leaving
        /// restores the small one.
        /// </summary>
        private void btnSave_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnSave_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            // The training video is looked up in the Help folder under
            // winLoginUserNamePass.Direct, and the Help window is shown modally only if that file
            // exists.
            if (System.IO.File.Exists(winLoginUserNamePass.Direct + @"\Help\EditFrame.exe"))
            {
                Help H = new Help("فیلم آموزشی اصلاح قالب پیام", @"EditFrame.exe");
                H.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

        private void btnHelp_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Collapsed;
            imgLargeHelp.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = System.Windows.Visibility.Visible;
            imgLargeHelp.Visibility = System.Windows.Visibility.Collapsed;
        }

        #endregion
    }
}
