/*
 * Handles the main window's ribbon buttons and placeholder labels. Most buttons clear the centre
 * dock panel and put one screen into it, building a new control each time; the template editors
 * are the exception, since they are window fields that get reused. The placeholder labels turn
 * blue under the mouse and, when clicked, append a bracketed tag to the message box of whichever
 * editor sits in the centre panel. Two static helpers build outgoing messages: one picks a person
 * list from the settings path and hands it to Create_FrameMessage, and the other reads one group's
 * contacts over OLE DB, fills the template's tags for each contact and appends the results to the
 * shared lstWizard list.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using SendMessageProject.Classes;
using SendMessageProject.Properties;

using System.Net.NetworkInformation;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;//http
using System.Net.Mail;//SMTP
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Chooses the person list for a ready-made group and passes it, with the template text, to
        /// Create_FrameMessage, which builds the messages. Any exception is shown in a numbered
        /// error box and not rethrown.
        /// </summary>
        private static void Create_Message_AllPeople(int ReadyGroupId, string MessageList)
        {
            try
            {
                #region allpeople
                List<csReplaceMessage> lstClass = new List<csReplaceMessage>();

                // The general list is always loaded first, from the path stored in the AsanPath
                // setting. For group ids 1 and 2 it is then replaced, so any other id, 0 included,
                // sends to this full list.
                lstClass = new csAllFunction().GetPerson(Settings.Default["AsanPath"].ToString());

                // For example, ReadyGroupId 1 loads both GetPerson and BedPerson, and only the
                // BedPerson result reaches Create_FrameMessage.
                if (ReadyGroupId == 1)
                {
                    lstClass = null;
                    lstClass = new csAllFunction().BedPerson(Settings.Default["AsanPath"].ToString());
                }

                if (ReadyGroupId == 2)
                {
                    
                    lstClass = null;
                    lstClass = new csAllFunction().BesPerson(Settings.Default["AsanPath"].ToString());
                }

                Create_FrameMessage(lstClass, MessageList);

                #endregion allpeople
            }
            catch (Exception ex)
            {

                MessageBox.Show("خطای شماره 101147" + ex, "خطا");
            }
        }

        /// <summary>
        /// Reads every contact of one group through the given OLE DB connection string, fills the
        /// template's tags for each contact and appends one csWizardMessage per contact to
        /// lstWizard. The method is static, so Row, lstWizard and the three phone fields it writes
        /// are static state shared with the rest of the class. A failure partway through keeps the
        /// rows already added and shows a numbered error box.
        /// </summary>
        private static void Create_Message_PrivateTell(string connection, string MessageList, int _GroupIdPrivateTell)
        {
            try
            {
                #region PrivateTell

                OleDbConnection conAsan = new OleDbConnection(connection);
                DataSet dsAsan = new DataSet();
                // The group id is an int, so the formatted query is always a plain number
                // comparison.
                OleDbDataAdapter conadAsan = new OleDbDataAdapter(string.Format("select * from  [Contact] where Groupid={0}", _GroupIdPrivateTell), conAsan);
                // Fill opens the connection when it needs to, so no explicit Open call comes
                // first.
                conadAsan.Fill(dsAsan, "[Contact]");

                // Row starts at the current list size and is raised by one inside each Add call,
                // so new rows carry numbers that go on from the existing ones. For example, with 5
                // entries already listed, the first contact gets 6 and the second gets 7.
                Row = lstWizard.Count;

                foreach (DataRowView drvAsan in dsAsan.Tables["[Contact]"].DefaultView)
                {
                    #region select from contactTebale

                    string newLst_message = "";
                    string lst_message2 = "";
                    string _Type = "";
                    string _Name = "";
                    // Column 1 supplies the [code] value, and it is also parsed as an int for the
                    // new row. Replacement happens in order on a running copy, where each step
                    // feeds the next one.
                    newLst_message = MessageList.Replace("[code]", drvAsan.Row.ItemArray[1].ToString());
                    lst_message2 = newLst_message;




                    // In group -1, column 2 holds a four-character type prefix followed by the
                    // name. For example, a stored value "ABCDSara" gives _Type "ABCD" and _Name
                    // "Sara". A value shorter than four characters makes Substring throw, and the
                    // catch block handles it.
                    if (_GroupIdPrivateTell == -1)
                    {
                        // Column 3 values 0, 1 and 2 take the same steps. Any other value leaves
                        // _Name and _Type empty, so [Name] stays in the text and [Type] is
                        // removed.
                        if (Convert.ToInt32(drvAsan.Row.ItemArray[3]) == 0)
                        {
                            _Name = drvAsan.Row.ItemArray[2].ToString().Substring(4);
                            newLst_message = lst_message2.Replace("[Name]", _Name);
                            _Type = drvAsan.Row.ItemArray[2].ToString().Substring(0, 4);




                        }

                        else if (Convert.ToInt32(drvAsan.Row.ItemArray[3]) == 1)
                        {
                            _Name = drvAsan.Row.ItemArray[2].ToString().Substring(4);
                            newLst_message = lst_message2.Replace("[Name]", _Name);
                            _Type = drvAsan.Row.ItemArray[2].ToString().Substring(0, 4);
                        }
                        else if (Convert.ToInt32(drvAsan.Row.ItemArray[3]) == 2)
                        {
                            _Name = drvAsan.Row.ItemArray[2].ToString().Substring(4);

                            newLst_message = lst_message2.Replace("[Name]", _Name);
                            _Type = drvAsan.Row.ItemArray[2].ToString().Substring(0, 4);
                        }
                    }

                    else
                    {
                        // Outside group -1, the whole of column 2 is used as the name and _Type
                        // stays empty.
                        newLst_message = lst_message2.Replace("[Name]", drvAsan.Row.ItemArray[2].ToString());
                    }

                    lst_message2 = newLst_message;


                    // Tags that only make sense for other message kinds, such as remaining
                    // balance, cheque, instalment and invoice fields, are replaced with empty
                    // strings so that no raw tag is left in the sent text.
                    newLst_message = lst_message2.Replace("[Remain]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[Type]", _Type);
                    lst_message2 = newLst_message;
                    // Date and time follow the current culture's short formats and are taken per
                    // contact, so a long list can show different minutes.
                    newLst_message = lst_message2.Replace("[Date]", DateTime.Now.ToShortDateString());
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[Hour]", DateTime.Now.ToShortTimeString());
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[P-Type]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[ChkBank]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[ChkBranch]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[ChkDate]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[ChkAccountNumber]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[ChkAmount]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[ChkNumber]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[GestDate]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[GestMab]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[GestNumber]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[Agsat_Short_Message]", "");
                    lst_message2 = newLst_message;
                    newLst_message = lst_message2.Replace("[Agsat_Long_Message]", "");
                    lst_message2 = newLst_message;
                    #endregion  select from contactTebale

                    #region mobile

                    // These static fields are reset for each contact, so digits from the previous
                    // contact do not carry over.
                    Mobaile1 = "";
                    Mobile2 = "";
                    Tellephone = "";

                    // Only the digit characters of column 6 are kept, which drops spaces, dashes
                    // and brackets. For example, "0912-345 6789" becomes "09123456789". Columns 7
                    // and 8 are handled the same way below.
                    for (int i = 0; i < drvAsan.Row.ItemArray[6].ToString().Length; i++)
                    {
                        if (Char.IsDigit(drvAsan.Row.ItemArray[6].ToString()[i]))
                            Mobaile1 += drvAsan.Row.ItemArray[6].ToString()[i].ToString();
                    }
                    // The pattern needs at least one digit, so a column with no digits stays
                    // empty.
                    if (!Regex.IsMatch(Mobaile1, @"^\d+$"))
                        Mobaile1 = "";

                    for (int j = 0; j < drvAsan.Row.ItemArray[7].ToString().Length; j++)
                    {
                        if (Char.IsDigit(drvAsan.Row.ItemArray[7].ToString()[j]))
                            Mobile2 += drvAsan.Row.ItemArray[7].ToString()[j].ToString();
                    }

                    if (!Regex.IsMatch(Mobile2, @"^\d+$"))
                        Mobile2 = "";

                    for (int t = 0; t < drvAsan.Row.ItemArray[8].ToString().Length; t++)
                    {
                        if (Char.IsDigit(drvAsan.Row.ItemArray[8].ToString()[t]))
                            Tellephone += drvAsan.Row.ItemArray[8].ToString()[t].ToString();
                    }

                    if (!Regex.IsMatch(Tellephone, @"^\d+$"))
                        Tellephone = "";
                    #endregion  mobile

                    // Columns 0 and 1 must hold integers or Convert throws. Column 10 is copied as
                    // text, and the Row assignment inside the argument list advances the counter
                    // for the next contact.
                    lstWizard.Add(new csWizardMessage(Convert.ToInt32(drvAsan.Row.ItemArray[0]), Convert.ToInt32(drvAsan.Row.ItemArray[1]), drvAsan.Row.ItemArray[2].ToString(),
                        Tellephone, Mobaile1, Mobile2, "", "نا مشخص", newLst_message,
                        Row = Row + 1, true, drvAsan.Row.ItemArray[10].ToString(), "", false, false, false, ""));

                }

                #endregion PrivateTell
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101148" + ex, "خطا");
            }
        }


        private void RadDockingToolbars_Loaded_1(object sender, RoutedEventArgs e)
        {

        }
       
        /// <summary>
        /// Unlike the other screen buttons but like the template editors' buttons, this one calls
        /// Collapsed() before it swaps the centre content.
        /// </summary>
        private void btnReporSumery_Click_1(object sender, RoutedEventArgs e)
        {
            // What Collapsed does is decided elsewhere. Here it only runs before the panel is
            // cleared.
            Collapsed();
            dkpCenter.Children.Clear();
            ucSumaryReport tmp = new ucSumaryReport();
            dkpCenter.Children.Add(tmp);
        }

        private void btnPollRace_Click_1(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            // Each click builds a new screen, so any unsaved input on the previous one is dropped
            // with the old control.
            dkpCenter.Children.Add(new ucPoll());
        }

        private void btnEditPoll_Click_1(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucReportPoll());
        }

        private void lblVojodeProduct_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }


        private void btnReporPoll_Click_1(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            // The report button and the edit button above create the same control type; this one
            // passes true to its constructor.
            dkpCenter.Children.Add(new ucReportPoll(true));
        }

        private void btnNewCustomer_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            // A new customer screen is opened with a null first argument and 1 as its second
            // argument.
            dkpCenter.Children.Add(new ucAddCustomer(null, 1));
        }
        private void btnEditCustomer_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucReportCustomer());
        }

        private void btnSendTakSofal_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucSendTakSofal());
        }

        /// <summary>
        /// The template editors are this window's own instances, so the placeholder buttons write
        /// into the one on screen; each shows its own placeholder panel.
        /// </summary>
        private void btnNewMessage_Click(object sender, RoutedEventArgs e)
        {
            Collapsed();
            dkpCenter.Children.Clear();
            // The same ucnewMessage instance is added back each time, so its text is kept between
            // visits. radpanelbaritemDate is shown and expanded so its placeholder labels are at
            // hand.
            dkpCenter.Children.Add(ucnewMessage);
            radpanelbaritemDate.Visibility = Visibility.Visible;
            radpanelbaritemDate.IsExpanded = true;
        }

        private void btnEditMessage_Click(object sender, RoutedEventArgs e)
        {
            Collapsed();
            dkpCenter.Children.Clear();
            // ucEditMessage here is the window's own instance, not a new control. The label
            // handlers look inside its tbcMain tabs.
            dkpCenter.Children.Add(ucEditMessage);
        }

        private void btnNewSecretary_Click(object sender, RoutedEventArgs e)
        {
            Collapsed();
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(ucNewSecretaryMessage);
            radpanelbaritemSecretary.Visibility = Visibility.Visible;
            radpanelbaritemSecretary.IsExpanded = true;
        }

        private void btnReportSecretary_Click(object sender, RoutedEventArgs e)
        {
            Collapsed();
            dkpCenter.Children.Clear();
            // The report screen gets the secretary placeholder panel so it can control that panel
            // itself.
            dkpCenter.Children.Add(new ucReportSecretary(radpanelbaritemSecretary));
        }

        private void btnSingleMessageSend_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucSingleMessageSend());
        }

        private void btnSendWizardMessage_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            // txtPath is passed in so the wizard screen can read or set the path box on this
            // window.
            dkpCenter.Children.Add(new ucSendWizardMessage(txtPath));
        }

        private void btnBroadCastSend_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucBroadCastSend());
        }

        private void btnAsanGroup_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucAsanGroup(txtPath));
        }

        private void btnPhoneBookPrivate_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucPhoneBookPrivate());
        }

        private void btnEditPhoneBook_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            // The phone book editor gets the date placeholder panel, just as the secretary report
            // gets its own panel.
            dkpCenter.Children.Add(new ucEditPhoneBook(radpanelbaritemDate));
        }

        private void btnReciveMessage_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucReciveMessage());
        }

        private void btnNewSecretaryAdmin_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucSecretaryAdmin());
        }

        private void btnReportAdminSecretary_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucReportAdminSecretary());
        }

        private void btnSendMessageReportSecretaryAdmin_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucSendMessageReportSecretaryAdmin());
        }

        private void btnReciveMessageSecretaryAdmin_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucReciveMessageSecretaryAdmin());
        }

        private void btnSecretarySendMessage_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucSecretarySendMessage());
        }

        private void btnSendReport_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucSendReport());
        }

        private void btnNotSendMessage_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucNotSendMessage());
        }

        private void btnReportUser_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            // The user screens get the top ribbon so they can act on it directly.
            dkpCenter.Children.Add(new ucReportUser(radribbonviewTop));
        }

        private void btnAddNewUser_Click(object sender, RoutedEventArgs e)
        {
            dkpCenter.Children.Clear();
            dkpCenter.Children.Add(new ucAddNewUser(radribbonviewTop));
        }

        private void btnSendEnglishMessageToAsatid_Click(object sender, RoutedEventArgs e)
        {
            // Show opens the window without blocking, so the main window stays usable while it is
            // open.
            new Win.winSendEnglishMessageToAsatid().Show();
        }

        private void btnSendMessageToAAsatiDaneshgah_Click(object sender, RoutedEventArgs e)
        {
            new Win.winSendMessageToAAsatiDaneshgah().Show();
        }


        #region Child



        private void lblSerial_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Blue on enter and black on leave make the label look like a link. The other
            // placeholder labels below follow the same pattern.
            lblSerial.Foreground = Brushes.Blue;
        }

        private void lblSerial_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            lblSerial.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Appends the serial placeholder, with a space on each side, to every template editor
        /// found in the centre panel. After appending it focuses that editor and puts the caret at
        /// the end of the text.
        /// </summary>
        private void lblSerial_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object item in dkpCenter.Children)
                {
                    // The caret is moved through the ucnewMessage field rather than through item.
                    // The two are the same object when the editor was placed there by
                    // btnNewMessage_Click.
                    if (item is ucNewFrame)
                    {
                        (item as ucNewFrame).txtNewMessage.Text += " [serialDongle] ";
                        (item as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if(item is ucMessageEdit)
                    {
                        // Only a tab control holding more than one tab is written to, and the text
                        // goes to the selected tab. If that content is not a ucEditMessage, the
                        // cast yields null, the call throws and the catch shows the error.
                        if ((item as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            
                            ((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [serialDongle] ";
                            ((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();

                            ((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                    }
                   
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show("خطای شماره 101070" + ex, "خطا");
            }
        }
        #endregion

        private void lblCustomerCodeSecretary_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            lblCustomerCodeSecretary.Foreground = Brushes.Blue;
        }
        private void lblCustomerCodeSecretary_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            lblCustomerCodeSecretary.Foreground = Brushes.Black;
        }
        /// <summary>
        /// Inserts [PersonCode] into every editor type the panel can hold: new and edited secretary
        /// messages as well as new and edited templates. Because each test is checked separately, a
        /// panel holding several editors gets the tag in each of them.
        /// </summary>
        private void lblCustomerCodeSecretary_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object item in dkpCenter.Children)
                {
                    if (item is ucNewSecretary)
                    {
                        (item as ucNewSecretary).txtNewMessage.Text += " [PersonCode] ";
                        (item as ucNewSecretary).txtNewMessage.Focus();
                        (item as ucNewSecretary).txtNewMessage.Select((item as ucNewSecretary).txtNewMessage.Text.Length, 0);
                    }
                    // As with message editing, a secretary report only takes the tag when its tab
                    // control holds more than one tab, and the tag goes into the selected tab's
                    // ucEditSecretary.
                    if(item is ucReportSecretary)
                    {
                        if ((item as ucReportSecretary).tbcMain.Items.Count > 1)
                        {
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text += " [PersonCode] ";
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Focus();
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Select(((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text.Length, 0);
                        }
                    }
                    if (item is ucNewFrame)
                    {
                        (item as ucNewFrame).txtNewMessage.Text += " [PersonCode] ";
                        (item as ucNewFrame).txtNewMessage.Focus();
                        // The caret is placed through the window's ucnewMessage field, as in
                        // lblSerial_Click.
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (item is ucMessageEdit)
                    {
                        if ((item as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [PersonCode] ";
                            ((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();

                            ((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {

                MessageBox.Show("خطای شماره 101070" + ex, "خطا");
            }
        }
        private void lblProductName_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            lblProductName.Foreground = Brushes.Blue;
        }

        private void lblProductName_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            lblProductName.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Inserts the product name placeholder into template editors only. Secretary editors do
        /// not get this tag.
        /// </summary>
        private void lblProductName_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                foreach (object item in dkpCenter.Children)
                {
                    if (item is ucNewFrame)
                    {
                        (item as ucNewFrame).txtNewMessage.Text += " [productName] ";
                        (item as ucNewFrame).txtNewMessage.Focus();
                        ucnewMessage.txtNewMessage.Select(ucnewMessage.txtNewMessage.Text.Length, 0);
                    }
                    if (item is ucMessageEdit)
                    {
                        if ((item as ucMessageEdit).tbcMain.Items.Count > 1)
                        {
                            ((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text += " [productName] ";
                            ((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Focus();

                            ((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Select(((item as ucMessageEdit).tbcMain.SelectedContent as ucEditMessage).txtNewMessage.Text.Length, 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show("خطای شماره 101058" + ex, "خطا");
            }
        }

        /// <summary>
        /// Opens the birth date dialog modally, then copies the range and send options it left in
        /// its static properties into this window's fields.
        /// </summary>
        private void Asand_Vagozar_shode_click(object sender, RoutedEventArgs e)
        {
            winBirthDate wB = new winBirthDate();
            wB.ShowDialog();
            // The values are copied only when both dates are set. Otherwise the fields go back to
            // no range, the day-and-yesterday flag returns to true and the send time becomes
            // empty.
            if (winBirthDate.StartDate != null && winBirthDate.EndDate != null)
            {
                startdatebirth = winBirthDate.StartDate;
                enddatebirth = winBirthDate.EndDate;
                dayandyesterday = winBirthDate.DayAndYesterDay;
                timesend = winBirthDate.TimeSend;
                ModeBirthDate = winBirthDate.ModSendBirthDate;
            }
            else
            {
                // ModeBirthDate is not reset on this path, so it keeps whatever value it had
                // before.
                startdatebirth = null;
                enddatebirth = null;
                dayandyesterday = true;
                timesend = "";
            }
        }
    }
}
