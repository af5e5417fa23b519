/*
 * Lets the user write one text message and send it to a single number, either typed into txtTitle
 * or picked from a contact list hosted inside the cmbSingleSendTell combo. The manualEntry flag,
 * flipped by btnPhoneBook_Click_1, decides which of the two inputs is visible. The text-changed
 * handlers and the radio Checked handlers each recompute btnSend.IsEnabled from the current number
 * and message. Choosing a contact fills three radios with its mobile and phone numbers, shows only
 * those made of digits, checks the first one shown and copies it into Number. btnSend_Click_1
 * passes the message, the number and a label to a modal winDelayMessage, then clears both text
 * boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data.Linq;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucSingleMessageSend.xaml
    /// </summary>
    public partial class ucSingleMessageSend : UserControl
    {
        private ir.gartevel7.SMS_Service sms = new ir.gartevel7.SMS_Service();
        private List<Classes.csContact> Contact = new List<Classes.csContact>();
        private int Row = 0;
        /// <summary>
        /// True while the number is typed into txtTitle and false while it comes from the contact
        /// combo. It starts true, so the control opens in typed mode, and each btnPhoneBook click
        /// flips it.
        /// </summary>
        private bool manualEntry = true;
        public  ucSingleMessageSend()
        {
            InitializeComponent();
        }

        private void txtTitle_LostFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty box gets the placeholder string back, and txtTitle_GotFocus_1 removes
                // it again on focus. The placeholder also keeps Send disabled, because it fails
                // the digit checks.
                if (txtTitle.Text == "")
                {
                    txtTitle.Text = "ارسال به شماره";
                }
      
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101005001" + ex, "خطا");
            }
        }

        private void txtTitle_GotFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the exact placeholder is cleared, so a number the user typed survives focus
                // changes.
                if (txtTitle.Text == "ارسال به شماره")
                {
                    txtTitle.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101005002" + ex, "خطا");
            }
        }

        private void txtTitle_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Send is enabled only when the number is all digits and the message is non-empty.
                // The regex ^\d+$ rejects the placeholder, spaces and a leading plus. For example,
                // "0912" with the message "hi" enables Send, while "09 12" disables it.
                if (txtTitle.Text != "ارسال به شماره" && txtNewMessage.Text!="" && txtTitle.Text != "" && System.Text.RegularExpressions.Regex.IsMatch(txtTitle.Text, "^\\d+$")) 
                {
                    btnSend.IsEnabled = true;
                }
                else
                {
                    btnSend.IsEnabled = false; 
                }
                if (txtTitle.Text == "")
                {
                    btnSend.IsEnabled = false; 
                }

               
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101005003" + ex, "خطا");
            }
        }

        private void txtNewMessage_KeyDown_1(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    // Return inserts a carriage return at the caret by rewriting Text, then puts
                    // the caret just past it. Because assigning Text moves the caret, it has to be
                    // restored afterwards. For example, with the caret at 5 in "hello world", the
                    // result is "hello\r world" with the caret at 6. The rewrite also raises
                    // TextChanged, which re-evaluates Send.
                    int Newposition = txtNewMessage.CaretIndex;
                    txtNewMessage.Text = txtNewMessage.Text.Insert(Newposition, "\r");
                    txtNewMessage.CaretIndex = Newposition + 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101005004" + ex, "خطا");
            }
        }

        private void txtNewMessage_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            // This runs on every edit of the message, so it has to judge both number sources. The
            // radios' own Checked handlers run only when a radio becomes checked, not when the
            // message changes later.
            try
            {
                // The first branch is manual entry, where all number radios are collapsed. The
                // second accepts a visible radio whose content is all digits.
                if (manualEntry && txtTitle.Text != "ارسال به شماره" && txtNewMessage.Text != "" && rdbMob1.Visibility == Visibility.Collapsed && rdbMob2.Visibility == Visibility.Collapsed && rdbTell.Visibility == Visibility.Collapsed && txtTitle.Text != "" && System.Text.RegularExpressions.Regex.IsMatch(txtTitle.Text, "^\\d+$"))
                {
                    btnSend.IsEnabled = true;
                }
                else if ((rdbTell.Visibility == Visibility.Visible && System.Text.RegularExpressions.Regex.IsMatch(rdbTell.Content.ToString(), "^\\d+$") || rdbMob1.Visibility == Visibility.Visible && System.Text.RegularExpressions.Regex.IsMatch(rdbMob1.Content.ToString(), "^\\d+$") || rdbMob2.Visibility == Visibility.Visible && System.Text.RegularExpressions.Regex.IsMatch(rdbMob2.Content.ToString(), "^\\d+$")) && txtNewMessage.Text != "")
                {
                    btnSend.IsEnabled = true;
                }
                else if(txtNewMessage.Text == "")
                {
                    // An empty message disables Send, whichever number source is active.
                    btnSend.IsEnabled = false;
                }
                else
                {
                    btnSend.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101005005" + ex, "خطا");
            }
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The help video is looked up under the folder held in
                // winLoginUserNamePass.Direct. If the file is missing, only a message box appears
                // and no help window opens.
                if (System.IO.File.Exists(SendMessageProject.winLoginUserNamePass.Direct + @"\Help\SendSingleMessage.exe"))
                {
                    Help h = new Help("فیلم آموزشی ارسال تکی","SendSingleMessage.exe");
                    h.ShowDialog();
                }
                else
                {
                    MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101005006" + ex, "خطا");
            }
        }

        private void txtTitle_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
        {
            try
            {
                // Each typed fragment is parsed as an Int32 only to test it, and a failure marks
                // the input handled so the character never reaches txtTitle. A digit passes, while
                // a letter, a space, "+" or "-" on its own fails. Pasted text does not come
                // through this event, so the TextChanged regex still checks the result.
                Convert.ToInt32(e.Text);
            }
            catch (Exception)
            {
                e.Handled = true;
            }
        }

        private void btnSend_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // txtTitle is visible only in typed mode, so its visibility picks the source.
                // Typed mode sends txtTitle.Text with a fixed label, and phonebook mode sends
                // Number with the selected combo item's content as the label.
                if (txtTitle.Visibility == Visibility.Visible)
                {
                    winDelayMessage WDM = new winDelayMessage(txtNewMessage.Text, txtTitle.Text, "ارسال تکی");
                    WDM.ShowDialog();
                }
                else
                {
                    winDelayMessage WDM = new winDelayMessage(txtNewMessage.Text, Number, (cmbSingleSendTell.SelectedItem as ComboBoxItem).Content.ToString());
                    WDM.ShowDialog();
                }
                // Both boxes are cleared once the dialog closes, whatever happened in it. Clearing
                // raises the TextChanged handlers, which turn Send off again.
                txtNewMessage.Text = "";
                txtTitle.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101005007" + ex, "خطا");
            }
        }
        private void cmbSingleSendTell_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The contact search list sits inside the combo's cmbContactSearch item. Choosing a
                // row there fills the name and number radios.
                ucSearchSingleSendMessage ShowContact = new ucSearchSingleSendMessage();
                // This handler is attached to the combo's Loaded event. Each time Loaded is
                // raised, a fresh search control is built and replaces the previous content.
                ShowContact.lstReport.SelectionChanged += new SelectionChangedEventHandler(lstReport_SelectionChanged);
                cmbContactSearch.Content = ShowContact;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101005008" + ex, "خطا");
            }
        }
        private void lstReport_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A null selection, such as when the list is cleared, leaves the name, the radios
                // and Number as they were.
                if ((sender as ListView).SelectedItem != null)
                {
                    cmbContactName.Content = ((sender as ListView).SelectedItem as Classes.csContact).fullname.ToString();
                    rdbMob1.Content = ((sender as ListView).SelectedItem as Classes.csContact).mob1.ToString();
                    rdbMob2.Content = ((sender as ListView).SelectedItem as Classes.csContact).mob2.ToString();
                    rdbTell.Content = ((sender as ListView).SelectedItem as Classes.csContact).tell.ToString();
                    // A radio is shown only when its field is all digits, so an empty or
                    // punctuated number stays hidden. Its Content is still set, so a hidden radio
                    // can hold text.
                    rdbMob1.Visibility = System.Text.RegularExpressions.Regex.IsMatch(((sender as ListView).SelectedItem as Classes.csContact).mob1, "^\\d+$") ? Visibility.Visible : Visibility.Collapsed;
                    rdbMob2.Visibility = System.Text.RegularExpressions.Regex.IsMatch(((sender as ListView).SelectedItem as Classes.csContact).mob2, "^\\d+$") ? Visibility.Visible : Visibility.Collapsed;
                    rdbTell.Visibility = System.Text.RegularExpressions.Regex.IsMatch(((sender as ListView).SelectedItem as Classes.csContact).tell, "^\\d+$") ? Visibility.Visible : Visibility.Collapsed;

                    if (rdbMob1.Visibility == Visibility.Collapsed && rdbMob2.Visibility == Visibility.Collapsed && rdbTell.Visibility == Visibility.Collapsed)
                        lblNonMob.Visibility = Visibility.Visible;
                    else
                        lblNonMob.Visibility = Visibility.Collapsed;

                    // The first visible radio, in the order mob1, mob2, tell, is checked and
                    // copied into Number. For example, with mob1 empty, mob2 "0912" and tell
                    // "021", rdbMob2 is checked and Number becomes "0912". Setting IsChecked can
                    // raise that radio's Checked handler, which sets Number as well and recomputes
                    // Send.
                    if (rdbMob1.Visibility == Visibility.Visible)
                    {
                        rdbMob1.IsChecked = true;
                        Number = rdbMob1.Content.ToString();
                    }
                    else if (rdbMob2.Visibility == Visibility.Visible && rdbMob1.Visibility == Visibility.Collapsed)
                    {
                        rdbMob2.IsChecked = true;
                        Number = rdbMob2.Content.ToString();
                    }
                    else if (rdbTell.Visibility == Visibility.Visible && rdbMob1.Visibility == Visibility.Collapsed && rdbMob2.Visibility == Visibility.Collapsed)
                    {
                        rdbTell.IsChecked = true;
                        Number = rdbTell.Content.ToString();
                    }
                    else if (rdbTell.Visibility == Visibility.Collapsed && rdbMob1.Visibility == Visibility.Collapsed && rdbMob2.Visibility == Visibility.Collapsed)
                        btnSend.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }
        
        /// <summary>
        /// Holds the number sent in phonebook mode. Contact selection and the radio Checked
        /// handlers set it, and btnSend_Click_1 reads it. It is not reset when the mode switches or
        /// after a send.
        /// </summary>
        private string Number = "";
        private void btnPhoneBook_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (manualEntry == true)
                {
                    // Switching to phonebook mode: the combo goes back to its first item, and Send
                    // stays disabled until a contact radio and a message qualify.
                    cmbSingleSendTell.Visibility = Visibility.Visible;
                    txtTitle.Visibility = Visibility.Collapsed;
                    lblPhonebook.Text = "ثبت دستی";
                    btnSend.IsEnabled = false;
                    cmbSingleSendTell.SelectedIndex = 0;
                    manualEntry = !manualEntry;
                    imgManual.Visibility = Visibility.Collapsed;
                    imgAutomatic.Visibility = Visibility.Collapsed;
                    imgManual.Visibility = Visibility.Visible;
                }
                else
                {
                    // Switching back to typed mode: the radios are hidden, because the message
                    // handler's first branch needs them collapsed before it can enable Send.
                    // txtTitle is emptied, which raises its TextChanged and keeps Send off.
                    cmbSingleSendTell.Visibility = Visibility.Collapsed;
                    txtTitle.Visibility = Visibility.Visible;
                    rdbMob1.Visibility = Visibility.Collapsed;
                    rdbMob2.Visibility = Visibility.Collapsed;
                    rdbTell.Visibility = Visibility.Collapsed;
                    lblPhonebook.Text = "دفتر تلفن";
                    btnSend.IsEnabled = false;
                    txtTitle.Text = "";
                    manualEntry = !manualEntry;
                    imgManual.Visibility = Visibility.Collapsed;
                    imgAutomatic.Visibility = Visibility.Collapsed;
                    imgAutomatic.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101005009" + ex, "خطا");
            }
        }

        private void cmbSingleSendTell_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101005010" + ex, "خطا");
            }
        }

        private void rdbMob1_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Convert.ToInt64 throws for content that is not a plain integer or does not fit
                // in a long, and the catch then disables Send and leaves Number unchanged. Content
                // such as " 0912" parses but then fails the regex, so Send stays off. For example,
                // "09121234567" enables Send when the message is non-empty.
                Convert.ToInt64(rdbMob1.Content);
                Number = rdbMob1.Content.ToString();
                if (txtNewMessage.Text != "" && System.Text.RegularExpressions.Regex.IsMatch(rdbMob1.Content.ToString(), "^\\d+$"))
                {
                    btnSend.IsEnabled = true;
                }
                else
                    btnSend.IsEnabled = false;
              
            }
            catch (Exception)
            {
                btnSend.IsEnabled = false;
            }
        }

        private void rdbMob2_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same checks as rdbMob1_Checked_1, applied to the second mobile number.
                Convert.ToInt64(rdbMob2.Content);
                Number = rdbMob2.Content.ToString();
                if (txtNewMessage.Text != "" && System.Text.RegularExpressions.Regex.IsMatch(rdbMob2.Content.ToString(), "^\\d+$"))
                {
                    btnSend.IsEnabled = true;
                }
                else
                    btnSend.IsEnabled = false;
          
            }
            catch (Exception)
            {
                btnSend.IsEnabled = false;
            }
        }

        private void rdbTell_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same checks as rdbMob1_Checked_1, applied to the telephone number.
                Convert.ToInt64(rdbTell.Content);
                Number = rdbTell.Content.ToString();
                if (txtNewMessage.Text != "" && System.Text.RegularExpressions.Regex.IsMatch(rdbTell.Content.ToString(), "^\\d+$"))
                {
                    btnSend.IsEnabled = true;
                }
                else
                    btnSend.IsEnabled = false;
                                   
            }
            catch (Exception)
            {
                btnSend.IsEnabled = false;
            }
        }

        private void btnSend_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Hovering swaps the small send icon for the large one, and MouseLeave swaps them
            // back.
            imgSmalSend.Visibility = Visibility.Collapsed;
            imgLargeSend.Visibility = Visibility.Visible;
        }

        private void btnSend_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalSend.Visibility = Visibility.Visible;
            imgLargeSend.Visibility = Visibility.Collapsed;
        }

        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            // Hovering swaps the small help icon for the large one, and MouseLeave swaps them
            // back.
            imgSmalHelp.Visibility = Visibility.Collapsed;
            imgLargeHelp.Visibility = Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Visible;
            imgLargeHelp.Visibility = Visibility.Collapsed;
        }

        private void btnPhoneBook_MouseEnter_1(object sender, MouseEventArgs e)
        {
          
        }

        private void btnPhoneBook_MouseLeave_1(object sender, MouseEventArgs e)
        {
           
        }

        private void txtSearch_GotFocus_1(object sender, RoutedEventArgs e)
        {
        }

        private void txtSearch_LostFocus_1(object sender, RoutedEventArgs e)
        {
        }

        private void txtSearch_TextChanged_1(object sender, TextChangedEventArgs e)
        {
        }

        private void cmbser_Selected_1(object sender, RoutedEventArgs e)
        {
        }

        private void cmbSingleSendTell_DropDownClosed_1(object sender, EventArgs e)
        {
            try
            {
                // When a contact name is present, any non-prompt pick is moved to cmbContactName so
                // the combo shows the name.
                if (cmbContactName.Content != null && cmbSingleSendTell.SelectedIndex > 0)
                {
                    cmbSingleSendTell.SelectedIndex = 2;
                }
                // Returning to the first item hides the three number radios and the no-number
                // label and disables Send. The radios are null-checked before they are hidden.
                if (cmbSingleSendTell.SelectedIndex == 0)
                {
                    btnSend.IsEnabled = false;
                    lblNonMob.Visibility = Visibility.Collapsed;
                    if (rdbMob1 != null && rdbMob2 != null && rdbTell != null)
                    {
                        rdbMob1.Visibility = Visibility.Collapsed;
                        rdbMob2.Visibility = Visibility.Collapsed;
                        rdbTell.Visibility = Visibility.Collapsed;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }
    }
}
