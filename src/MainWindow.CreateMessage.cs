/*
 * Turns a message template and one or more recipient sources into numbered entries of the send
 * wizard, and lets the secretary editors insert bracketed tokens into their message text.
 * Create_Message picks the sources from the private-tell group, the ready-made group id and the
 * Asan group name. Each source yields csReplaceMessage rows, either from a csAllFunction query or
 * from a stored Asan path. Create_FrameMessage normalises their phone numbers and amount and
 * appends one csWizardMessage per row to the shared static lstWizard, numbering rows through the
 * static Row counter. Create_Message then rebinds every ucSendWizardMessage in Dockt to that list.
 * The instance handlers act on whatever editors dkpCenter currently holds, and the settings tab
 * replaces those editors.
 */
using DevExpress.Xpf.Charts;
using FarsiLibrary.Utils;
using Newtonsoft.Json.Linq;
using SendMessageProject.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Telerik.Windows.Controls;

namespace SendMessageProject
{
    public partial class MainWindow : Window
    {

        /// <summary>
        /// از طریق این تابع می توان پیام ارسالی را به کاربر نمایش داد
        /// </summary>
        /// <param name="MessageList"></param>
        /// <param name="GroupIdPrivateTell"></param>
        /// <param name="ReadyGroupId"></param>
        /// <param name="ProductCodeM"></param>
        public static void Create_Message(string MessageList, int GroupIdPrivateTell, int ReadyGroupId, List<string> ProductCodeM,
                                          DateTime? startdateB, DateTime? enddateB, bool dayandyesterdayB, string timesendB, string AsanGroupNameM)
        {
            // Default row number: it is the start of the send range when entries exist, and the
            // value every range box is reset to when the list is empty.
            int rows = 1;
            try
            {
                if (MessageList != "" && GroupIdPrivateTell != -1)// این شرط بدین دلیل است که زمانی ما به صورت در دستی اقدام به ارسال پیام نماییم
                {
                    // Row is reset to zero just before the private-tell group is loaded;
                    // Create_FrameMessage in this file starts its numbering from lstWizard.Count
                    // rather than from this value.
                    Row = 0;
                    Create_Message_PrivateTell(winLoginUserNamePass.connection, MessageList, GroupIdPrivateTell);
                }
                // Runs independently of the private-tell block, so one call can load both groups
                // into lstWizard, one after the other.
                if (MessageList != "" && ReadyGroupId != -1)// این شرط بدین دلیل است که زمانی ما به صورت در دستی اقدام به ارسال پیام نماییم
                {
                    // Ids 0, 1 and 2 all go to Create_Message_AllPeople, which receives the id to
                    // tell them apart. The branches below are separate ifs, but each tests a
                    // different id, so at most one of them runs per call.
                    if (ReadyGroupId == 0)
                    {
                        Create_Message_AllPeople(ReadyGroupId, MessageList);
                    }

                    if (ReadyGroupId == 1)
                    {
                        Create_Message_AllPeople(ReadyGroupId, MessageList);
                    }
                    if (ReadyGroupId == 2)
                    {
                        Create_Message_AllPeople(ReadyGroupId, MessageList);
                    }
                    // Ids 3 and 4 load cheque documents only when both static dates on
                    // winBirthDate are already set; with either still null nothing is added for
                    // these ids. Id 5 needs no dates.
                    if (ReadyGroupId == 3 && winBirthDate.StartDate != null && winBirthDate.EndDate != null)
                    {
                        Create_Message_ReciveDocument(ReadyGroupId, MessageList);
                    }
                    if (ReadyGroupId == 4 && winBirthDate.StartDate != null && winBirthDate.EndDate != null)
                    {
                        Create_Message_ReciveDocument(ReadyGroupId, MessageList);
                    }
                    if (ReadyGroupId == 5)
                    {
                        Create_Message_ReciveDocument(ReadyGroupId, MessageList);
                    }
                    // Id 6 opens its own date dialog inside Create_Message_Cash, so no dates are
                    // tested here.
                    if (ReadyGroupId == 6)
                    {
                        Create_Message_Cash(ReadyGroupId, MessageList);
                    }
                    // Id 7 is skipped when no product codes are given, whether the list is null or
                    // empty.
                    if (ReadyGroupId == 7 && ProductCodeM != null && ProductCodeM.Count > 0)
                    {
                        Create_Message_PersonProduct(MessageList, ProductCodeM);
                    }
                    // Ids 8 and 9 need both date arguments; if either is null nothing is loaded
                    // for them.
                    if (ReadyGroupId == 8 && startdateB != null && enddateB != null)
                    {
                        Create_Message_PersonBirthDate(MessageList, startdateB, enddateB, dayandyesterdayB, timesendB);
                    }
                    if (ReadyGroupId == 9 && startdateB != null && enddateB != null)
                    {
                        Create_Message_Asnad_VagozarShode(MessageList, startdateB, enddateB, dayandyesterdayB, timesendB);
                    }
                }
                // A null group name also passes this test; SelectPathAsan then finds no match and
                // returns null, so nothing is added. This block runs after the group branches
                // above and adds to what they appended.
                if (AsanGroupNameM != "")
                {
                    string AsanPath = SelectPathAsan(AsanGroupNameM);
                    // When the group name has no stored path no Asan entries are added, and the send
                    // toolbar below is still refreshed for entries earlier branches added.
                    if (AsanPath != null)
                    {
                        // Asan members are read using the group name and its stored path, then
                        // framed with the same template as the other sources.
                        List<csReplaceMessage> Lcmd = csAsanGroupReadLoad.GetAsanGroupPerson(AsanGroupNameM, AsanPath);
                        Create_FrameMessage(Lcmd, MessageList);
                    }
                }
                // Runs on every call, even when no source added anything, so the toolbar always
                // reflects the current lstWizard.
                foreach (var item in Dockt.Children)// این حلقه به منظور بارگذاری میدیا مربوط به نوار ابزار است
                {
                    // Only ucSendWizardMessage children are touched. On each refresh the
                    // select-all option is checked and the unique-number option is cleared.
                    if (item is ucSendWizardMessage)
                    {
                        (item as ucSendWizardMessage).rdbSelectAll.IsChecked = true;
                        (item as ucSendWizardMessage).chkUniqNum.IsChecked = false;
                        // With entries, the send button is enabled and the list is rebound.
                        // ItemsSource is cleared before being set again because reassigning the
                        // same List instance would not make the control rebuild its items. Example
                        // with five entries: start row 1 (maximum 4) and end row 5 (maximum 5), so
                        // the whole list is selected. With no entries, the range boxes and their
                        // maximums all go back to rows (1) and the list is unbound; the send
                        // button is left as it was.
                        if (lstWizard.Count > 0)
                        {
                            (item as ucSendWizardMessage).btnSend.IsEnabled = true;
                            (item as ucSendWizardMessage).lstWizardMessage.ItemsSource = null;
                            (item as ucSendWizardMessage).lstWizardMessage.ItemsSource = lstWizard;
                            (item as ucSendWizardMessage).txtEndRow.Maximum = lstWizard.Count;
                            (item as ucSendWizardMessage).txtStartRow.Maximum = lstWizard.Count - 1;
                            (item as ucSendWizardMessage).txtStartRow.Value = rows;
                            (item as ucSendWizardMessage).txtEndRow.Value = lstWizard.Count;
                        }
                        else///**********با این قسمت قرار است آیتم های نوار ارسال به وضعیت اولیه باز گردند
                        {
                            (item as ucSendWizardMessage).txtEndRow.Maximum = rows;
                            (item as ucSendWizardMessage).txtStartRow.Maximum = rows;
                            (item as ucSendWizardMessage).txtEndRow.Value = rows;
                            (item as ucSendWizardMessage).txtStartRow.Value = rows;
                            (item as ucSendWizardMessage).lstWizardMessage.ItemsSource = null;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception that reaches here ends the whole call, including the toolbar
                // refresh. Entries appended before the failure stay in lstWizard. Only the
                // exception's Message follows the error number.
                MessageBox.Show("خطای شماره 101144" + exc.Message, "خطا");
            }
        }

        /// <summary>
        /// این تابع باعث می شود مسیر فایل استیان خوانده شود
        /// </summary>
        /// <param name="AsanGroupNameM"></param>
        private static string SelectPathAsan(string AsanGroupNameM)
        {
            // Reads the whole AsanGroupPath table on each call. It returns the path of the first
            // row whose name equals the given one exactly (ordinal, case-sensitive), or null when
            // none matches, including when the name is null.
            List<csAsanPathGroup> lstgrp = new List<csAsanPathGroup>();
            OleDbConnection conn = new OleDbConnection(winLoginUserNamePass.connection);
            DataSet ds = new DataSet();
            // Fill opens the closed connection itself and closes it again afterwards, so no
            // explicit Open or Close is needed here.
            OleDbDataAdapter adp = new OleDbDataAdapter("select * from  AsanGroupPath", conn);
            adp.Fill(ds, "AsanGroupPath");
            lstgrp.Clear();
            foreach (var item in ds.Tables["AsanGroupPath"].DefaultView)
            {
                // Columns are taken by position: the second column is the group name and the third
                // is the path, so the table's column order under "select *" must stay as it is.
                lstgrp.Add(new csAsanPathGroup((item as DataRowView).Row.ItemArray[1].ToString(),
                               (item as DataRowView).Row.ItemArray[2].ToString()));
            }

            // With duplicate names, the first row in table order wins.
            return lstgrp.Where(p => p.Name == AsanGroupNameM).Select(z => z.Path).FirstOrDefault();
        }

        /// <summary>
        ///  از طریق این تابع می توان پیام عملیات تولد مشتریان را ارسال نمود
        /// </summary>
        /// <param name="startdateB"></param>
        /// <param name="enddateB"></param>
        /// <param name="dayandyesterdayB"></param>
        /// <param name="timesendB"></param>
        private static void Create_Message_PersonBirthDate(string MessageList, DateTime? startdateB, DateTime? enddateB, bool dayandyesterdayB, string timesendB)
        {
            // Loads recipients from ReturnBirthDatePerson, with the AsanPath setting as the data
            // location, and frames each one with the template.
            List<csReplaceMessage> lcmd = (new csAllFunction()).ReturnBirthDatePerson(Properties.Settings.Default["AsanPath"].ToString()).ToList();
            Create_FrameMessage(lcmd, MessageList);
        }

        /// <summary>
        ///  از طریق این تابع می توان پیام اسناد واگذار شده را ارسال نمود
        /// </summary>
        /// <param name="startdateB"></param>
        /// <param name="enddateB"></param>
        /// <param name="dayandyesterdayB"></param>
        /// <param name="timesendB"></param>
        private static void Create_Message_Asnad_VagozarShode(string MessageList, DateTime? startdateB, DateTime? enddateB, bool dayandyesterdayB, string timesendB)
        {
            // Same flow as the birth-date loader, with rows taken from Asand_vagozarShode.
            List<csReplaceMessage> lcmd = (new csAllFunction()).Asand_vagozarShode(Properties.Settings.Default["AsanPath"].ToString()).ToList();
            Create_FrameMessage(lcmd, MessageList);
        }

        /// <summary>
        /// این تابع مربوط به ایجاد پیام گیرندگان محصول بین دو تاریخ می باشد
        /// </summary>
        /// <param name="ReadyGroupId"></param>
        /// <param name="MessageList"></param>
        private static void Create_Message_Cash(int ReadyGroupId, string MessageList)
        {
            // The dialog is modal, so the query below runs only after the user closes it. The
            // filter then reads winBirthDate's static StartDate and EndDate as they stand at that
            // point.
            winBirthDate win = new winBirthDate();
            win.ShowDialog();
            List<csReplaceMessage> Lcmd = new List<csReplaceMessage>();
            // Unlike the other loaders, this one passes the AsanPath setting with a trailing
            // backslash appended.
            Lcmd = new csAllFunction().Cash986(Properties.Settings.Default["AsanPath"].ToString() + "\\");
            if (winBirthDate.StartDate != null && winBirthDate.EndDate != null)
            {
                // Both bounds are inclusive, so a row whose FactorDate equals StartDate or EndDate
                // is kept. When either date is null after the dialog, every row is kept.
                Lcmd = Lcmd.Where(p => p.FactorDate >= winBirthDate.StartDate && p.FactorDate <= winBirthDate.EndDate).ToList();
            }
            Create_FrameMessage(Lcmd, MessageList);
        }

        /// <summary>
        ///  این تابع مربوط به ایجاد پیام گیرندگان محصول می باشد
        /// </summary>
        /// <param name="ProductCodeM"></param>
        /// <param name="MessageList"></param>
        private static void Create_Message_PersonProduct(string MessageList, List<string> ProductCodeM)
        {
            List<csReplaceMessage> Lcmd = new List<csReplaceMessage>();
            // The date-based product query is chosen only when both static dates of winProductList
            // are set; otherwise the undated product list is used.
            if (winProductList.StartDateProduct != null && winProductList.EndDateProduct != null)
            {
                Lcmd = (new csAllFunction()).RetiurnProductDateList(Properties.Settings.Default.AsanPath.ToString()).ToList();
            }
            else
            {
                Lcmd = (new csAllFunction()).ReturnProductList(Properties.Settings.Default["AsanPath"].ToString()).ToList();
            }
            Create_FrameMessage(Lcmd, MessageList);
        }

        /// <summary>
        /// این تابع مربوط به ایجاد پیام سند های چک دریافتی و پرداختی می باشد
        /// </summary>
        /// <param name="ReadyGroupId"></param>
        /// <param name="MessageList"></param>
        private static void Create_Message_ReciveDocument(int ReadyGroupId, string MessageList)
        {
            try
            {
                List<csReplaceMessage> Lcmd = new List<csReplaceMessage>();
                // Id 3 reads from GetDocc, id 4 from DarJaryaneVosole and id 5 from Bargasht. Any
                // other id leaves the list empty, and Create_FrameMessage then adds nothing.
                if (ReadyGroupId == 3)
                {
                    Lcmd = new csAllFunction().GetDocc(Properties.Settings.Default["AsanPath"].ToString());
                }
                if (ReadyGroupId == 4)
                {
                    Lcmd.Clear();
                    Lcmd = new csAllFunction().DarJaryaneVosole(Properties.Settings.Default["AsanPath"].ToString());
                }
                if (ReadyGroupId == 5)
                {
                    Lcmd.Clear();
                    Lcmd = new csAllFunction().Bargasht(Properties.Settings.Default["AsanPath"].ToString());
                }
                Create_FrameMessage(Lcmd, MessageList);
            }
            catch (Exception exc)
            {
                // The exception is concatenated whole, so its type and stack trace follow the
                // error number. The failure is handled here and does not reach Create_Message's
                // handler.
                MessageBox.Show("خطای شماره 101145" + exc, "خطا");
            }
        }

        /// <summary>
        /// این تابع قالب پیام برای ارسال را می سازد
        /// </summary>
        /// <param name="lstCustomerDetails"></param>
        /// <param name="MessageFrame"></param>
        public static void Create_FrameMessage(List<csReplaceMessage> lstCustomerDetails, string MessageFrame)
        {
            try
            {
                // Numbering continues after existing entries: with three entries already in
                // lstWizard, two new customers get rows 4 and 5.
                Row = lstWizard.Count;
                foreach (var item in lstCustomerDetails)
                {
                    // A mobile value is kept only if it is all digits and at least 11 long; then
                    // its first 11 digits are taken. Example: "123456789012" becomes
                    // "12345678901", while "1234567890" (ten digits) and "12-345" become empty.
                    // The result sits in a static field that is overwritten for each customer. A
                    // null Mobile makes IsMatch throw, which ends the loop at that customer.
                    if (System.Text.RegularExpressions.Regex.IsMatch(item.Mobile, @"^\d+$"))//این شرط بدین منظور است که در موبایل اعداد به صورت صحیح درج شده باشد
                    {
                        Mobaile1 = "";
                        if (!(item.Mobile.Length < 11))
                        {
                            for (int l = 0; l < 11; l++)
                                if (Char.IsDigit(item.Mobile[l]))
                                    Mobaile1 = Mobaile1 + item.Mobile[l];
                        }
                    }
                    else
                    {
                        Mobaile1 = "";
                    }
                    // Same 11-digit rule for Tell, applied to the trimmed value.
                    if (System.Text.RegularExpressions.Regex.IsMatch(item.Tell.Trim().ToLower(), @"^\d+$"))  //این شرط بدین منظور است که در تلفن اعداد به صورت صحیح درج شده باشد
                    {
                        Mobile2 = "";
                        if (!(item.Tell.Trim().Length < 11))
                        {
                            for (int l = 0; l < 11; l++)
                                if (Char.IsDigit(item.Tell.Trim()[l]))
                                    Mobile2 = Mobile2 + item.Tell.Trim()[l];
                        }
                    }
                    else
                    {
                        Mobile2 = "";
                    }
                    // Tell2 follows the same 11-digit rule but is not trimmed, so a value with
                    // surrounding spaces fails the digit test and becomes empty.
                    if (System.Text.RegularExpressions.Regex.IsMatch(item.Tell2, @"^\d+$"))  //این شرط بدین منظور است که در تلفن اعداد به صورت صحیح درج شده باشد
                    {
                        Tellephone = "";
                        if (!(item.Tell2.Length < 11))
                        {
                            for (int l = 0; l < 11; l++)
                                if (Char.IsDigit(item.Tell2[l]))
                                    Tellephone = Tellephone + item.Tell2[l];
                        }
                    }
                    else
                    {
                        Tellephone = "";
                    }

                    // The thread culture is switched to en-US before the template is filled and
                    // the amount is parsed. It stays en-US on this thread after the method
                    // returns.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                    csCreateMessageFromFrame.ReadyMessage ReadyM = csCreateMessageFromFrame.PreparingMessage(MessageFrame, item);
                    // Under en-US this separator is ".". Both "/" and "." in Mab are mapped to it,
                    // so either form parses as a decimal point.
                    char cc = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                    string c2 = (item.Mab == null ? "0" : item.Mab);
                    c2 = c2.Replace("/", cc.ToString());
                    c2 = c2.Replace(".", cc.ToString());
                    // The amount is shown without sign, rounded to whole units, with thousands
                    // separators: "-1234567/8" becomes "-1234567.8", then "1,234,568". A null Mab
                    // shows as "0". Any other text that is not a number throws and stops the loop.
                    string s = Math.Abs(Convert.ToDecimal(c2)).ToString("N0");
                    // Null fields get defaults: code 0 (used for both id arguments); empty name,
                    // message and send time; a fixed default status text for Vaziat; and the
                    // current time as "yyyy-MM-dd hh:mm tt" (12-hour with AM/PM under en-US) for
                    // BirthDate and DateSar. Row = Row + 1 increments the shared counter and
                    // passes the new value. The phone arguments are, in order, the Tell2, Mobile
                    // and Tell results.
                    lstWizard.Add(new csWizardMessage(Convert.ToInt32(item.Code == null ? "0" : item.Code), Convert.ToInt32(item.Code == null ? "0" : item.Code), (item.CustomerName == null ? "" : item.CustomerName),
                            Tellephone, Mobaile1, Mobile2, s, (ReadyM.Vaziat == null ? "تسویه" : ReadyM.Vaziat), (ReadyM.Message == null ? "" : ReadyM.Message),
                            Row = Row + 1, true, (item.BirthDate == null ? DateTime.Now.ToString("yyyy-MM-dd hh:mm tt") : item.BirthDate), (item.SendTime == null ? "" : item.SendTime), item.DayAndYesterDay, item.BirthDateBool,
                            item.Doc, (item.DateSar == null ? DateTime.Now.ToString("yyyy-MM-dd hh:mm tt") : item.DateSar)));
                }
            }
            catch (Exception exc)
            {
                // An exception stops the remaining customers, but entries already appended stay.
                // Because it is caught here, Create_Message still goes on to refresh the toolbar.
                MessageBox.Show("خطای شماره 101146" + exc, "خطا");
            }
        }

        /// <summary>
        /// Appends " [Hour] " to the new-message editor. For a ucReportSecretary, the token goes
        /// into the editor on the selected tab, but only when the tab control has more than one
        /// item. If that tab's content is not a ucEditSecretary, the cast yields null and the
        /// resulting exception is reported as error 101138.
        /// </summary>
        private void lblTimeSecretary_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Every child of dkpCenter is checked, so each matching editor it holds gets the
                // token.
                foreach (var item in dkpCenter.Children)
                {
                    // Focus followed by Select(Text.Length, 0) puts the caret after the new token
                    // with nothing selected, so typing continues from there.
                    if (item is ucNewSecretary)
                    {
                        (item as ucNewSecretary).txtNewMessage.Text += " [Hour] ";
                        (item as ucNewSecretary).txtNewMessage.Focus();
                        (item as ucNewSecretary).txtNewMessage.Select((item as ucNewSecretary).txtNewMessage.Text.Length, 0);
                    }
                    if (item is ucReportSecretary)
                    {
                        if ((item as ucReportSecretary).tbcMain.Items.Count > 1)
                        {
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text += " [Hour] ";
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Focus();
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Select(((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text.Length, 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101138" + exc, "خطا");
            }
        }
        /// <summary>
        /// Same steps as the hour button, inserting " [Date] ".
        /// </summary>
        private void lblDateSecretary_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var item in dkpCenter.Children)
                {
                    if (item is ucNewSecretary)
                    {
                        (item as ucNewSecretary).txtNewMessage.Text += " [Date] ";
                        (item as ucNewSecretary).txtNewMessage.Focus();
                        (item as ucNewSecretary).txtNewMessage.Select((item as ucNewSecretary).txtNewMessage.Text.Length, 0);
                    }
                    if (item is ucReportSecretary)
                    {
                        if ((item as ucReportSecretary).tbcMain.Items.Count > 1)
                        {
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text += " [Date] ";
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Focus();
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Select(((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text.Length, 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101139" + exc, "خطا");
            }
        }
        private void lblDeptorCreditorSecretary_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var item in dkpCenter.Children)
                {
                    // Same insertion as the hour button, with the debtor/creditor token.
                    if (item is ucNewSecretary)
                    {
                        (item as ucNewSecretary).txtNewMessage.Text += " [P-Type] ";
                        (item as ucNewSecretary).txtNewMessage.Focus();
                        (item as ucNewSecretary).txtNewMessage.Select((item as ucNewSecretary).txtNewMessage.Text.Length, 0);
                    }
                    if (item is ucReportSecretary)
                    {
                        if ((item as ucReportSecretary).tbcMain.Items.Count > 1)
                        {
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text += " [P-Type] ";
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Focus();
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Select(((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text.Length, 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101140" + exc, "خطا");
            }
        }
        /// <summary>
        /// Same steps as the hour button, inserting " [productName] ".
        /// </summary>
        private void lblProductSecretary_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var item in dkpCenter.Children)
                {
                    if (item is ucNewSecretary)
                    {
                        (item as ucNewSecretary).txtNewMessage.Text += " [productName] ";
                        (item as ucNewSecretary).txtNewMessage.Focus();
                        (item as ucNewSecretary).txtNewMessage.Select((item as ucNewSecretary).txtNewMessage.Text.Length, 0);
                    }
                    if (item is ucReportSecretary)
                    {
                        if ((item as ucReportSecretary).tbcMain.Items.Count > 1)
                        {
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text += " [productName] ";
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Focus();
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Select(((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text.Length, 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101141" + exc, "خطا");
            }
        }


        /// <summary>
        /// Same steps as the hour button, inserting " [feeProduct] "; its error number 101142 is
        /// also shown by the One and Two buttons.
        /// </summary>
        private void lblMountProductSecretary_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var item in dkpCenter.Children)
                {
                    if (item is ucNewSecretary)
                    {
                        (item as ucNewSecretary).txtNewMessage.Text += " [feeProduct] ";
                        (item as ucNewSecretary).txtNewMessage.Focus();
                        (item as ucNewSecretary).txtNewMessage.Select((item as ucNewSecretary).txtNewMessage.Text.Length, 0);
                    }
                    if (item is ucReportSecretary)
                    {
                        if ((item as ucReportSecretary).tbcMain.Items.Count > 1)
                        {
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text += " [feeProduct] ";
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Focus();
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Select(((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text.Length, 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101142" + exc, "خطا");
            }
        }

        /// <summary>
        /// Same steps as the hour button, inserting " [numbersProduct] "; its error number 101143
        /// is also shown by the next handler.
        /// </summary>
        private void lblCountProductSecretary_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var item in dkpCenter.Children)
                {
                    if (item is ucNewSecretary)
                    {
                        (item as ucNewSecretary).txtNewMessage.Text += " [numbersProduct] ";
                        (item as ucNewSecretary).txtNewMessage.Focus();
                        (item as ucNewSecretary).txtNewMessage.Select((item as ucNewSecretary).txtNewMessage.Text.Length, 0);
                    }
                    if (item is ucReportSecretary)
                    {
                        if ((item as ucReportSecretary).tbcMain.Items.Count > 1)
                        {
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text += " [numbersProduct] ";
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Focus();
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Select(((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text.Length, 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101143" + exc, "خطا");
            }
        }

        /// <summary>
        /// Same steps as the hour button, inserting " [ExistProduct] ".
        /// </summary>
        private void lblVojodeProductSecretary_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var item in dkpCenter.Children)
                {
                    if (item is ucNewSecretary)
                    {
                        (item as ucNewSecretary).txtNewMessage.Text += " [ExistProduct] ";
                        (item as ucNewSecretary).txtNewMessage.Focus();
                        (item as ucNewSecretary).txtNewMessage.Select((item as ucNewSecretary).txtNewMessage.Text.Length, 0);
                    }
                    if (item is ucReportSecretary)
                    {
                        if ((item as ucReportSecretary).tbcMain.Items.Count > 1)
                        {
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text += " [ExistProduct] ";
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Focus();
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Select(((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text.Length, 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101143" + exc, "خطا");
            }
        }

        /// <summary>
        /// Hover feedback: the label turns blue while the pointer is over it and goes back to black
        /// on leave. The Two label behaves the same way.
        /// </summary>
        private void lblMountProductSecretaryOne_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                lblMountProductSecretaryOne.Foreground = Brushes.Blue;
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101131" + exc, "خطا");
            }
        }

        private void lblMountProductSecretaryOne_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                lblMountProductSecretaryOne.Foreground = Brushes.Black;
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101132" + exc, "خطا");
            }
        }

        /// <summary>
        /// Same steps as the hour button, inserting " [feeProductOne] ".
        /// </summary>
        private void lblMountProductSecretaryOne_Click_1(object sender, RoutedEventArgs e)
        {

            try
            {
                foreach (var item in dkpCenter.Children)
                {
                    if (item is ucNewSecretary)
                    {
                        (item as ucNewSecretary).txtNewMessage.Text += " [feeProductOne] ";
                        (item as ucNewSecretary).txtNewMessage.Focus();
                        (item as ucNewSecretary).txtNewMessage.Select((item as ucNewSecretary).txtNewMessage.Text.Length, 0);
                    }
                    if (item is ucReportSecretary)
                    {
                        if ((item as ucReportSecretary).tbcMain.Items.Count > 1)
                        {
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text += " [feeProductOne] ";
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Focus();
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Select(((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text.Length, 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101142" + exc, "خطا");
            }
        }

        private void lblMountProductSecretaryTwo_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                lblMountProductSecretaryTwo.Foreground = Brushes.Blue;
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101131" + exc, "خطا");
            }
        }

        private void lblMountProductSecretaryTwo_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                lblMountProductSecretaryTwo.Foreground = Brushes.Black;
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101132" + exc, "خطا");
            }
        }

        /// <summary>
        /// Same steps as the hour button, inserting " [feeProductTwo] ".
        /// </summary>
        private void lblMountProductSecretaryTwo_Click_1(object sender, RoutedEventArgs e)
        {

            try
            {
                foreach (var item in dkpCenter.Children)
                {
                    if (item is ucNewSecretary)
                    {
                        (item as ucNewSecretary).txtNewMessage.Text += " [feeProductTwo] ";
                        (item as ucNewSecretary).txtNewMessage.Focus();
                        (item as ucNewSecretary).txtNewMessage.Select((item as ucNewSecretary).txtNewMessage.Text.Length, 0);
                    }
                    if (item is ucReportSecretary)
                    {
                        if ((item as ucReportSecretary).tbcMain.Items.Count > 1)
                        {
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text += " [feeProductTwo] ";
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Focus();
                            ((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Select(((item as ucReportSecretary).tbcMain.SelectedContent as ucEditSecretary).txtNewMessage.Text.Length, 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101142" + exc, "خطا");
            }
        }

        private void radribbonviewTop_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Collapsed() runs first, then dkpCenter is emptied and holds only a new ucSetting. From
        /// then on the token buttons find no ucNewSecretary or ucReportSecretary and insert
        /// nothing. On failure only the exception message is shown, without an error number.
        /// </summary>
        private void radribbontabSetting_MouseUp_1(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Collapsed();
                dkpCenter.Children.Clear();
                dkpCenter.Children.Add(new ucSetting());
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "خطا");
            }
        }

    }
}
