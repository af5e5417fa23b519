/*
 * Answers one incoming SMS by matching its text against keyword rules and replying through an SMS
 * gateway, logging both directions to a second OLE DB database. Answer is the entry point. It
 * loads rules and polls from the first connection, then runs either the poll flow or the
 * admin-report flow followed by a per-path customer lookup and customer replies. Every reply goes
 * through SendAnswerMessage, whose result StateSendMessage turns into the status and flag the Save
 * methods write. Bool fields carry state across calls on one instance, and most methods switch the
 * thread culture to en-US for database work and back to PersianCulture afterwards.
 */
using Asan;
using SendMessageProject.ir.fenvadex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Threading;
using static Asan.Reports;

namespace SendMessageProject.Classes
{
    public class csAnswerMessageSecretary
    {
        /// <summary>
        /// Rule database (Secretary, SecretaryAdmin, Poll, AsanPath tables). It is used only
        /// through data adapters, which open and close it around each Fill.
        /// </summary>
        OleDbConnection con1 = new OleDbConnection(winLoginUserNamePass.connection);
        /// <summary>
        /// Log database. Each insert below opens con2 just before ExecuteNonQuery and closes it
        /// afterwards, so the connection is not held open between calls.
        /// </summary>
        OleDbConnection con2 = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);
        /// <summary>
        /// Gateway client used by SendAnswerMessage whenever AnswerMode holds a value other than
        /// empty or 1000.
        /// </summary>
        SMS_Service sms = new SMS_Service();
        /// <summary>
        /// Set by the admin report handlers after they answer; while true, Answer skips the
        /// customer lookup. Nothing in this class sets it back to false, so it stays true for later
        /// messages handled by the same instance.
        /// </summary>
        bool AdminAnswer = false;
        /// <summary>
        /// Marks that the incoming text was already logged, either as a customer receive row or as
        /// an admin receive row. This suppresses the fallback receive log in Answer. Like
        /// AdminAnswer, it is never cleared in this class.
        /// </summary>
        bool flagSaveRecive = false;
        bool isfirst_forSave_receive = true;
        bool flag = true;
        /// <summary>
        /// Processes one received message. The admin handlers run before the customer lookup so
        /// AdminAnswer can suppress it, and staticall runs last so it can use the customer found on
        /// the final path. Handler failures are caught inside each handler; anything reaching the
        /// outer catch is shown in a message box and ends the run.
        /// </summary>
        public void Answer(msgSMS Message)
        {
            try
            {
                // Each loader returns an empty list on any read error, so a broken table disables
                // its rules instead of aborting the message.
                List<csecretary> AllSecretary = AllSecretaryActiveSelect();

                List<csSecretaryAdmin> SecretaryAdmin = AllSecretaryAdminActiveSelect();
                List<csReportPoll> lstActivePoll = AllActivePoll();

                #region --> نظرسنجی

                // In poll mode the message is handled only as a poll reply. The admin and customer
                // branch is the else of this if, so with the setting on and no active poll nothing
                // is logged or sent.
                if (Properties.Settings.Default.PollRaceBoll)
                {
                    if (lstActivePoll.Count > 0)
                    {
                        //Check Send Repet
                        int count = RepeatReplyCount(Message, lstActivePoll);

                        // True when the text equals the first comma part of any answer entry.
                        // Example: AnswerAndQues "1,Yes;2,No;" splits into "1,Yes", "2,No" and a
                        // trailing empty item that is skipped. A message "2" matches; "2 " or
                        // "Yes" does not, since the comparison is exact and case-sensitive.
                        bool checkMessage = false;
                        // Only the first active poll is used, even when several are active.
                        string[] lstAnswerAndQues = lstActivePoll.FirstOrDefault().AnswerAndQues.Split(';');
                        foreach (string item in lstAnswerAndQues)
                        {
                            if (item != "")
                            {
                                string[] str1 = item.Split(',');
                                {
                                    if (str1[0] == Message.MessagePsw)
                                    {
                                        checkMessage = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // Repeat senders are checked only when the poll does not allow several
                        // answers from one number, though the count above is queried in both
                        // cases.
                        if (lstActivePoll.FirstOrDefault().MultiAnswerFromOne)
                        {
                            // A correct answer is logged as true and, when confirmations are on,
                            // acknowledged with ConfirmTexture. A wrong answer is answered with
                            // FalseSmsTexture only when SendForFalse is set. Otherwise only the
                            // receive row is written.
                            if (lstActivePoll.FirstOrDefault().ConfirmSendTrue & checkMessage == true)
                            {
                                SaveReciveMessagePoll(Message, lstActivePoll.FirstOrDefault(), true);
                                string CodePayGiri = SendAnswerMessage(lstActivePoll.FirstOrDefault().ConfirmTexture, Message.Mobile);
                                SaveSendMessagePoll(Message, lstActivePoll, CodePayGiri, lstActivePoll.FirstOrDefault().ConfirmTexture);

                            }
                            else if (lstActivePoll.FirstOrDefault().SendForFalse == true && checkMessage == false)
                            {
                                SaveReciveMessagePoll(Message, lstActivePoll.FirstOrDefault(), false);
                                string CodePayGiri = SendAnswerMessage(lstActivePoll.FirstOrDefault().FalseSmsTexture, Message.Mobile);
                                SaveSendMessagePoll(Message, lstActivePoll, CodePayGiri, lstActivePoll.FirstOrDefault().FalseSmsTexture);

                            }
                            else
                                SaveReciveMessagePoll(Message, lstActivePoll.FirstOrDefault(), checkMessage);
                        }
                        else
                        {
                            // First reply from this number to this poll, handled as in the
                            // multi-answer case. Every branch writes a ReciveMessagePoll row, and
                            // those rows are what RepeatReplyCount counts for the next message
                            // from the number.
                            if (count == 0)
                            {
                                if (lstActivePoll.FirstOrDefault().ConfirmSendTrue & checkMessage == true)
                                {
                                    SaveReciveMessagePoll(Message, lstActivePoll.FirstOrDefault(), true);
                                    string CodePayGiri = SendAnswerMessage(lstActivePoll.FirstOrDefault().ConfirmTexture, Message.Mobile);
                                    SaveSendMessagePoll(Message, lstActivePoll, CodePayGiri, lstActivePoll.FirstOrDefault().ConfirmTexture);

                                }
                                else if (lstActivePoll.FirstOrDefault().SendForFalse == true && checkMessage == false)
                                {
                                    SaveReciveMessagePoll(Message, lstActivePoll.FirstOrDefault(), false);
                                    string CodePayGiri = SendAnswerMessage(lstActivePoll.FirstOrDefault().FalseSmsTexture, Message.Mobile);
                                    SaveSendMessagePoll(Message, lstActivePoll, CodePayGiri, lstActivePoll.FirstOrDefault().FalseSmsTexture);

                                }
                                else
                                    SaveReciveMessagePoll(Message, lstActivePoll.FirstOrDefault(), checkMessage);

                            }
                            else
                            {
                                // A repeat reply is logged as false and answered with
                                // FalseSmsTexture, whatever the answer text and whatever
                                // SendForFalse holds.
                                SaveReciveMessagePoll(Message, lstActivePoll.FirstOrDefault(), false);
                                string CodePayGiri = SendAnswerMessage(lstActivePoll.FirstOrDefault().FalseSmsTexture, Message.Mobile);
                                SaveSendMessagePoll(Message, lstActivePoll, CodePayGiri, lstActivePoll.FirstOrDefault().FalseSmsTexture);
                            }

                        }
                    }
                }
                #endregion

                else
                {
                    #region --> چک کردن و ارسال پیام به مدیران برای گرفتن اطلاعات مالی

                    // An admin rule's Psw is a prefix plus a keyword, and a message selects it
                    // when it equals the keyword ignoring case. Example: Psw "Cash:1234"
                    // lowercases to "cash:1234", which equals "cash:" + "1234", so the text "1234"
                    // selects it. The handlers then also require the sender to be the rule's
                    // AdminTell.
                    if (SecretaryAdmin.Count > 0)
                    {

                        // Several prefixes can share one keyword. In that case each matching
                        // report is sent in turn, in the order bank, cash, sellday, pay.
                        List<csSecretaryAdmin> AnswerBankAdmin = SecretaryAdmin.Where(z => z.Psw.ToLower() == "bank:" + Message.MessagePsw.ToString().ToLower()).ToList();
                        if (AnswerBankAdmin.Count > 0)
                        {
                            AnswerBankAdminMethod(AnswerBankAdmin, Message);
                        }
                        List<csSecretaryAdmin> AnswerCashAdmin =
                            SecretaryAdmin.Where(c => c.Psw.ToLower() == "cash:" + Message.MessagePsw.ToString().ToLower()).ToList();
                        if (AnswerCashAdmin.Count > 0)
                        {
                            AnswerCashAdminMethod(AnswerCashAdmin, Message);
                        }

                        //فروش خاص روزانه  و پرداختی صندوق به مدیرها
                        List<csSecretaryAdmin> AnswerSellDayAdmin = SecretaryAdmin.Where(p => p.Psw.ToLower() == "sellday:" + Message.MessagePsw.ToString().ToLower()).ToList();
                        if (AnswerSellDayAdmin.Count > 0)
                        {
                            AnswerSellDayAdminMethod(AnswerSellDayAdmin, Message);
                        }
                        List<csSecretaryAdmin> AnswerPayDayAdmin = SecretaryAdmin.Where(p => p.Psw.ToLower() == "pay:" + Message.MessagePsw.ToString().ToLower()).ToList();
                        if (AnswerPayDayAdmin.Count > 0)
                        {
                            AnswerPayDayAdminMethod(AnswerPayDayAdmin, Message);

                        }
                    }

                    #endregion

                    //--> ذخیره اطلاعات مشتری در صورت داشتن اطلاعات بر اساس همان شماره و پیام و ارسال پیام به همان شماره
                    csReplaceMessage isThereConsumer = new csReplaceMessage();
                    // Customer replies run only when no admin report was sent. An admin keyword
                    // sent from a number other than AdminTell leaves AdminAnswer false and falls
                    // through to here.
                    if (AdminAnswer == false)
                    {
                        // list all path from setting asan
                        List<string> lstAllPathOfAsan = new List<string>();
                        // The path list is the setting value, when not blank, followed by every
                        // AsanPath row. A customer found under several paths gets that path's
                        // replies once for each path.
                        if (!string.IsNullOrEmpty(Properties.Settings.Default.AsanPath.Trim()))
                        {
                            lstAllPathOfAsan.Add(Properties.Settings.Default.AsanPath);
                        }
                        DataSet ds = new DataSet();
                        OleDbDataAdapter da = new OleDbDataAdapter("select * from  AsanPath", con1);
                        da.Fill(ds, "AsanPath");
                        foreach (var item in ds.Tables["AsanPath"].DefaultView)
                        {
                            // Column 1 is read by position, so the AsanPath table must keep the
                            // path in its second column.
                            lstAllPathOfAsan.Add((item as DataRowView).Row.ItemArray[1].ToString());
                        }

                        foreach (var path in lstAllPathOfAsan)
                        {
                            // get messgae and check phone and person and product

                            csReplaceMessage CustomerDetail = ExistingThePerson(Message, path);

                            // The receive log is written once, for the first path where a
                            // customer was found; if none is found, the fallback below logs it with
                            // no sender name. Both conditions read instance fields, so they carry
                            // over between calls on the same object.
                            if (isfirst_forSave_receive && !string.IsNullOrEmpty(CustomerDetail.CustomerName) )
                            {
                                SaveReciveMessage(Message, CustomerDetail);
                                isfirst_forSave_receive = false;
                                flagSaveRecive = true;
                            }

                            // A found customer is recognised by a non-null name. ExistingThePerson
                            // returns a bare object when the sender is unknown or the lookup
                            // fails. isThereConsumer keeps the last path's match for the staticall
                            // reply.
                            if (CustomerDetail.CustomerName != null)
                            {
                                isThereConsumer = CustomerDetail;
                                flag = true;

                                //پیام قبض مشتری و بدهی با محصول
                                List<csecretary> AnswerAllMsg =
                                    AllSecretary.Where(z => z.psw == "Static:" + Message.MessagePsw.ToString()).ToList();
                                // Static rules are stored as "Static:" followed by the keyword.
                                // This filter is case-sensitive on both parts while AnswerStatic
                                // compares ignoring case, so a rule reaches it only when the case
                                // already matches.
                                if (AnswerAllMsg.Count > 0)
                                    AnswerStatic(AnswerAllMsg, Message, CustomerDetail);

                                // پیام موبایل مشتری --> ok
                                List<csecretary> MobilePass = AllSecretary.Where(m => m.psw == "Mob").ToList();
                                // The following rule kinds use a fixed Psw word instead of a
                                // keyword. Each handler decides whether the message text equals a
                                // field of the found customer.
                                if (MobilePass.Count > 0)
                                    AnswerMobilePass(MobilePass, Message, CustomerDetail);
                                #region -->       پیامهای رسیو تلفن 

                                // پیام فکس مشتری --> OK
                                List<csecretary> FaxPass = AllSecretary.Where(f => f.psw == "Fax").ToList();
                                if (FaxPass.Count > 0)
                                    AnswerFaxPass(FaxPass, Message, CustomerDetail);

                                // پیام کد پستی مشتری --> OK
                                List<csecretary> PostallCodePass = AllSecretary.Where(p => p.psw == "PostalCode").ToList();
                                if (PostallCodePass.Count > 0)
                                    AnswerPostallCode(PostallCodePass, Message, CustomerDetail);

                                // پیام کد ملی مشتری --> OK
                                List<csecretary> NationalCodePass = AllSecretary.Where(n => n.psw == "NationalCode").ToList();
                                if (NationalCodePass.Count > 0)
                                    AnswerNationalCodePass(NationalCodePass, Message, CustomerDetail);

                                // پیام کدشخصی مشتری --> OK
                                List<csecretary> PersonCodePass = AllSecretary.Where(n => n.psw == "PersonCode").ToList();
                                if (PersonCodePass.Count > 0)
                                    AnswerPersonCodePass(PersonCodePass, Message, CustomerDetail);

                                // پیام درباره ایمیل مشتری --> OK
                                List<csecretary> EmailCodePass = AllSecretary.Where(e => e.psw == "Email").ToList();
                                if (EmailCodePass.Count > 0)
                                    AnswerEmailPass(EmailCodePass, Message, CustomerDetail);

                                // پیام درباره ش مشتری --> OK
                                List<csecretary> NonCodePass = AllSecretary.Where(q => q.psw == "No").ToList();
                                // "No" rules need no match: every message from a found customer
                                // triggers them, on every path where the customer is found.
                                if (NonCodePass.Count > 0)
                                    AnswerNonPass(NonCodePass, Message, CustomerDetail);

                                #endregion

                                // پیام درباره محصول --> ok
                                List<csecretary> ProductPass = AllSecretary.Where(p => p.psw == "Product").ToList();
                                // Product rules are checked against the product list of the
                                // current path only.
                                if (ProductPass.Count > 0)
                                    AnswerProductPass(ProductPass, Message, CustomerDetail, path);
                            }
                        }

                    }
                    // Logs the message with no sender name when nothing else logged it, for
                    // example when no Asan path is configured or no path knows the sender.
                    if (!flagSaveRecive)
                    {
                        SaveReciveMessage(Message, new csReplaceMessage());
                    }

                    // staticall rules run apart from the customer loop. They fire for unknown
                    // senders and after an admin reply as well, and they match the keyword after
                    // "staticall:" ignoring case.
                    List<csecretary> lstAnswerToStaticAll = AllSecretary.Where(p => p.psw.ToLower() == "staticall:" + Message.MessagePsw.ToString().ToLower()).ToList();
                    if (lstAnswerToStaticAll.Count > 0)
                        AnswerToStaticAll(lstAnswerToStaticAll, Message, isThereConsumer);
                }
            }
            catch (Exception ee)
            {
                // Shows the full exception text, including the stack trace, in a modal WPF message
                // box, which blocks this thread until it is dismissed.
                System.Windows.MessageBox.Show(ee.ToString());
            }
        }



        #region --> تابع پیام ارسالی حسابداری

        /// <summary>
        /// Sends one reply and returns the gateway's result string unchanged. Callers store it as
        /// CodePayGiri and pass it to StateSendMessage. When AnswerMode is empty or "1000",
        /// ClassSendSms.SendSms_Single is called with 1000; any other value uses the sms client
        /// with the line and credentials held in MainWindow.
        /// </summary>
        string SendAnswerMessage(string TextMessage, string Mobile)
        {
            string codePayGiri = "";
            if (string.IsNullOrEmpty(Properties.Settings.Default.AnswerMode) || Properties.Settings.Default.AnswerMode == "1000")
                codePayGiri = ClassSendSms.SendSms_Single(1000, TextMessage, Mobile);
            else
                codePayGiri = sms.Sms_Send(MainWindow.SMSLine, MainWindow.SMSUserName, MainWindow.SMSPassword, TextMessage, Mobile);
            return codePayGiri;
        }

        /// <summary>
        /// Counts earlier logged replies from the sender to the first active poll. OLE DB binds the
        /// ? markers by position and ignores the parameter names, so parameters must be added in
        /// the same order as the markers; this holds for every query in this class. A null mobile
        /// is sent as an empty string.
        /// </summary>
        int RepeatReplyCount(msgSMS Message, List<csReportPoll> lstActivePoll)
        {
            DataSet ds = new DataSet();
            OleDbDataAdapter da = new OleDbDataAdapter("select * from  ReciveMessagePoll WHERE idPoll=? and ReciveNumber=?", con2);
            da.SelectCommand.Parameters.AddWithValue("@idPoll", lstActivePoll.FirstOrDefault().Id);
            da.SelectCommand.Parameters.AddWithValue("@ReciveNumber", (object)Message.Mobile ?? "");
            da.Fill(ds, "ReciveMessagePoll");
            return ds.Tables["ReciveMessagePoll"].Rows.Count;
        }

        #region -->  ذخیره پیامهای ارسالی و دریافتی نظر سنجی

        /// <summary>
        /// Logs an outgoing poll reply. The culture is set to en-US so DateTime.Now is written with
        /// the Gregorian calendar, then PersianCulture is set after the insert. This method has no
        /// catch, so an insert failure goes to Answer's catch without reaching the culture lines
        /// below.
        /// </summary>
        void SaveSendMessagePoll(msgSMS Message, List<csReportPoll> lstActivePoll, string CodePayGiri, string MessageText)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

            string State = StateSendMessage(CodePayGiri);

            string strQuery =
 "Insert into SendMessagePoll  ([Flag],[MessageText],[idPoll],[SendNumber],[CodePayGiri],[DateSend]) values (?,?,?,?,?,?) ";
            OleDbCommand cmdd = new OleDbCommand(strQuery, con2);
            // Flag is -1, the value Access uses for True, only when StateSendMessage returns its
            // default sent text, which it does for any result that is not a listed error code.
            cmdd.Parameters.AddWithValue("@Flag", (State == "پیام ارسال شد" ? -1 : 0));
            cmdd.Parameters.AddWithValue("@MessageText", (object)MessageText ?? "");
            cmdd.Parameters.AddWithValue("@idPoll", lstActivePoll.FirstOrDefault().Id);
            cmdd.Parameters.AddWithValue("@SendNumber", (object)Message.Mobile ?? "");
            cmdd.Parameters.AddWithValue("@CodePayGiri", (object)CodePayGiri ?? "");
            // The time uses a 12-hour clock with an AM/PM marker, so 14:05 is written as "02:05
            // PM" after the date part.
            cmdd.Parameters.AddWithValue("@DateSend", DateTime.Now.ToString("yyyy-MM-dd hh:mm tt"));
            con2.Open();
            try { cmdd.ExecuteNonQuery(); }
            finally { con2.Close(); }
            Thread.CurrentThread.CurrentCulture = new PersianCulture();
            Thread.CurrentThread.CurrentUICulture = new PersianCulture();
        }

        /// <summary>
        /// Logs the received poll reply with the raw message text and whether it matched an answer
        /// (-1 for true, 0 for false).
        /// </summary>
        void SaveReciveMessagePoll(msgSMS Message, csReportPoll pollDetail, bool FlagTrue)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");


            string strQuery =
"Insert into ReciveMessagePoll"
+ " ([MessageText],[idPoll],[ReciveNumber],[FlagTrueRecive],[DateRecive])"
+ " values (?,?,?,?,?)";
            OleDbCommand cmdd = new OleDbCommand(strQuery, con2);
            cmdd.Parameters.AddWithValue("@MessageText", (object)Message.MessagePsw ?? "");
            cmdd.Parameters.AddWithValue("@idPoll", pollDetail.Id);
            cmdd.Parameters.AddWithValue("@ReciveNumber", (object)Message.Mobile ?? "");
            cmdd.Parameters.AddWithValue("@FlagTrueRecive", (FlagTrue == true ? -1 : 0));
            cmdd.Parameters.AddWithValue("@DateRecive", DateTime.Now.ToString("yyyy-MM-dd hh:mm tt"));
            con2.Open();
            try { cmdd.ExecuteNonQuery(); }
            finally { con2.Close(); }
            Thread.CurrentThread.CurrentCulture = new PersianCulture();
            Thread.CurrentThread.CurrentUICulture = new PersianCulture();
        }

        /// <summary>
        /// Loads polls that are active and not yet expired, mapping columns by position into
        /// csReportPoll. Any error returns an empty list, which turns poll handling off for this
        /// message. The finally block sets PersianCulture on both the normal and the error path.
        /// </summary>
        List<csReportPoll> AllActivePoll()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                OleDbDataAdapter da;
                DataSet ds = new DataSet();
                // The Jet 4.0 provider takes #...# date literals, and other providers get a quoted
                // string. Both use a 24-hour yyyy-MM-dd HH:mm value built under en-US, so the
                // comparison is against the current Gregorian time.
                if (con1.ConnectionString.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0"))
                {
                    da = new OleDbDataAdapter(string.Format("select * from  Poll where Active=true and ExpireDate>=#{0}#", DateTime.Now.ToString("yyyy-MM-dd HH:mm")), con1);
                }
                else
                {
                    da = new OleDbDataAdapter(string.Format("select * from  Poll where Active=true and ExpireDate>='{0}'", DateTime.Now.ToString("yyyy-MM-dd HH:mm")), con1);
                }
                da.Fill(ds, "Poll");
                List<csReportPoll> MyAllPoll = new List<csReportPoll>();
                foreach (var ms in ds.Tables["Poll"].DefaultView)
                {
                    // Positions 0 to 10 follow the Poll table's column order. A null in any
                    // Convert.ToInt32, Convert.ToBoolean or Convert.ToDateTime column throws, and
                    // the whole load then returns an empty list.
                    MyAllPoll.Add(new csReportPoll(
                        Convert.ToInt32((ms as DataRowView).Row.ItemArray[0]),//ID
                        Convert.ToBoolean((ms as DataRowView).Row.ItemArray[1]),//Active
                        (ms as DataRowView).Row.ItemArray[2].ToString(),//Tozih
                        (ms as DataRowView).Row.ItemArray[3].ToString(),//AnswerAndQues
                        Convert.ToDateTime((ms as DataRowView).Row.ItemArray[4]),//ExpireDate
                        Convert.ToBoolean((ms as DataRowView).Row.ItemArray[5]),//MultiAnswerFromOne
                        Convert.ToBoolean((ms as DataRowView).Row.ItemArray[6]),//ConfirmSendTrue
                        (ms as DataRowView).Row.ItemArray[7].ToString(),//ConfirmTexture
                        Convert.ToBoolean((ms as DataRowView).Row.ItemArray[8]),//SendForFalse
                        (ms as DataRowView).Row.ItemArray[9].ToString(),//FalseSmsTexture
                        Convert.ToDateTime((ms as DataRowView).Row.ItemArray[10])));

                }
                return MyAllPoll;
            }
            catch (Exception)
            {
                return new List<csReportPoll>();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
            }
        }
        #endregion
        #endregion

        #region -->  تابع پاسخ های کد محصول منشی

        /// <summary>
        /// For each Product rule, reloads the path's products and replies when one has a code equal
        /// to the message text. The template is filled from the customer object, whose product
        /// fields ExistingThePerson set for the same path and text. Several Product rules give
        /// several replies.
        /// </summary>
        void AnswerProductPass(List<csecretary> ProductPass, msgSMS Message, csReplaceMessage csreplaceMessage, string path)
        {
            {
                try
                {
                    foreach (var ProductCode in ProductPass)
                    {
                        // GetProduct is called once per rule, so N Product rules read the path's
                        // product data N times.
                        var AnswerProduct = Asan.Product.GetProduct(path + "\\").Where(p => p.Code.ToString() == Message.MessagePsw.ToString()).FirstOrDefault();
                        if (AnswerProduct != null && AnswerProduct.Code.ToString() == Message.MessagePsw.ToString())
                        {
                            // PreparingMessage fills the rule's answer template with the
                            // customer's values, and the filled text is what gets sent and logged.
                            csCreateMessageFromFrame.ReadyMessage readyMessage = csCreateMessageFromFrame.PreparingMessage(ProductCode.answermessage, csreplaceMessage);

                            // The reply goes to the number the message came from, not to a number
                            // stored for the customer.
                            string CodePayGiri = SendAnswerMessage(readyMessage.Message, Message.Mobile);
                            SaveSendMessageSecretary(readyMessage.Message, CodePayGiri, Message.Mobile, csreplaceMessage.CustomerName, ProductCode.name);
                            flag = false;
                        }
                    }
                }

                catch (Exception ww)
                {
                    // An error ends only this handler's loop; Answer continues with the next rule
                    // kind.
                    System.Windows.Forms.MessageBox.Show(ww.Message, "خطا");
                }

            }
        }
        #endregion

        #region -->  تابع پاسخ های منشی برای ادمین

        /// <summary>
        /// Sends today's total paid from the cash box, taken from Reports.PayOfCash on the admin's
        /// path, to the admin. The prefix "pay:" is 4 characters, which Substring(4) strips; the
        /// caller has already matched that prefix.
        /// </summary>
        void AnswerPayDayAdminMethod(List<csSecretaryAdmin> AnswerPayDayAdmin, msgSMS Message)
        {
            try
            {
                foreach (var PayAdmin in AnswerPayDayAdmin)
                {
                    // Both checks must pass. The text must equal the keyword ignoring case, and
                    // the sender number must equal AdminTell exactly, with no normalising of
                    // number formats.
                    if (Message.MessagePsw.ToLower() == PayAdmin.Psw.Substring(4).ToLower() && Message.Mobile == PayAdmin.AdminTell)
                    {
                        // The request is logged before the report is read, so a failing report
                        // still leaves a receive row and sets flagSaveRecive.
                        SaveReciveMessageSecretaryAdmin(Message.Mobile, PayAdmin.SecretaryName, PayAdmin.Psw);
                        var TotalPayToCash = Asan.Reports.PayOfCash(PayAdmin.Path + "\\", DateTime.Now);

                        // PersianCulture is set before the text is built, so the date, time and N0
                        // amount are formatted by it. en-US is set again before the insert. N0
                        // rounds to whole units and adds group separators, e.g. 1234567.8 becomes
                        // 1,234,568 under a culture that uses commas.
                        Thread.CurrentThread.CurrentCulture = new PersianCulture();
                        Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                        string MessageSend = "جمع پرداختی صندوق شما در تاریخ " + DateTime.Now.ToShortDateString() + " ساعت " + DateTime.Now.ToShortTimeString() + " مبلغ\n"
                        + TotalPayToCash.ToString("N0") + "ریال میباشد";

                        string CodePayGiri = SendAnswerMessage(MessageSend, PayAdmin.AdminTell);
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                        SaveSendMessageSecretaryAdmin(MessageSend, CodePayGiri, PayAdmin.SecretaryName, PayAdmin.AdminTell);

                        // Suppresses the customer lookup in Answer for this message and for later
                        // ones on the same instance.
                        AdminAnswer = true;
                    }
                }
            }
            catch (Exception hh)
            {
                System.Windows.Forms.MessageBox.Show(hh.Message, "خطا");
            }
        }


        /// <summary>
        /// Same flow as the pay report, but with today's sales from Reports.Get_SumSale. "sellday:"
        /// is 8 characters, hence Substring(8).
        /// </summary>
        void AnswerSellDayAdminMethod(List<csSecretaryAdmin> AnswerSellDayAdmin, msgSMS Message)
        {
            try
            {
                foreach (var SellAdmin in AnswerSellDayAdmin)
                {
                    string ss = SellAdmin.Psw.ToString().Substring(8).ToLower();
                    if (Message.MessagePsw.ToLower() == SellAdmin.Psw.Substring(8).ToLower() && Message.Mobile == SellAdmin.AdminTell)
                    {
                        SaveReciveMessageSecretaryAdmin(Message.Mobile, SellAdmin.SecretaryName, SellAdmin.Psw);
                        var TotalFaktoresFrushToDay = Asan.Reports.Get_SumSale(SellAdmin.Path + "\\", DateTime.Now);

                        Thread.CurrentThread.CurrentCulture = new PersianCulture();
                        Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                        string MessageSend = "جمع فروش روزانه شما در تاریخ " + DateTime.Now.ToShortDateString() + " ساعت " + DateTime.Now.ToShortTimeString() + " مبلغ\n"
                            + TotalFaktoresFrushToDay.ToString("N0") + "ریال میباشد";

                        string CodePayGiri = SendAnswerMessage(MessageSend, SellAdmin.AdminTell);
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                        SaveSendMessageSecretaryAdmin(MessageSend, CodePayGiri, SellAdmin.SecretaryName, SellAdmin.AdminTell);

                        AdminAnswer = true;
                    }
                }
            }
            catch (Exception kk)
            {
                System.Windows.Forms.MessageBox.Show(kk.Message, "خطا");
            }
        }


        /// <summary>
        /// Same flow with the current cash balance from Reports.GetCash_F6, which takes no date.
        /// "cash:" is 5 characters.
        /// </summary>
        void AnswerCashAdminMethod(List<csSecretaryAdmin> AnswerCashAdmin, msgSMS Message)
        {
            try
            {
                foreach (var CashAdmin in AnswerCashAdmin)
                {
                    if (Message.MessagePsw.ToLower() == CashAdmin.Psw.Substring(5).ToLower() && Message.Mobile == CashAdmin.AdminTell)
                    {
                        SaveReciveMessageSecretaryAdmin(Message.Mobile, CashAdmin.SecretaryName, CashAdmin.Psw);
                        var MoveCashCurrency = Asan.Reports.GetCash_F6(CashAdmin.Path + "\\");

                        Thread.CurrentThread.CurrentCulture = new PersianCulture();
                        Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                        string MessageSend = "موجودی صندوق شما در تاریخ " + DateTime.Now.ToShortDateString() + " ساعت " + DateTime.Now.ToShortTimeString() + " مبلغ\n"
                            + MoveCashCurrency.ToString("N0") + "ریال میباشد";

                        string CodePayGiri = SendAnswerMessage(MessageSend, CashAdmin.AdminTell);

                        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                        SaveSendMessageSecretaryAdmin(MessageSend, CodePayGiri, CashAdmin.SecretaryName, CashAdmin.AdminTell);

                        AdminAnswer = true;
                    }
                }
            }
            catch (Exception gg)
            {
                System.Windows.Forms.MessageBox.Show(gg.Message, "خطا");

            }
        }

        /// <summary>
        /// Logs an admin report send with its gateway result, status text and flag. Errors close
        /// con2, are shown in a message box and are swallowed, so a failed log does not stop the
        /// admin loop.
        /// </summary>
        void SaveSendMessageSecretaryAdmin(string MessageSend, string CodePayGiri, string SecretaryName, string Tell)
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                // State is derived before the en-US insert. The same text feeds both the State
                // column and the -1/0 Flag.
                string State = StateSendMessage(CodePayGiri);
                string strQuery =
    "Insert into SecretarySendMessageAdmin  ([Flag],[MessageText],[CodePaygiri],[SecretaryName],[ReciveNumber],[DateSend],[State]) values (?,?,?,?,?,?,?) ";
                OleDbCommand cmdd = new OleDbCommand(strQuery, con2);
                cmdd.Parameters.AddWithValue("@Flag", (State == "پیام ارسال شد" ? -1 : 0));
                cmdd.Parameters.AddWithValue("@MessageText", (object)MessageSend ?? "");
                cmdd.Parameters.AddWithValue("@CodePaygiri", (object)CodePayGiri ?? "");
                cmdd.Parameters.AddWithValue("@SecretaryName", (object)SecretaryName ?? "");
                cmdd.Parameters.AddWithValue("@ReciveNumber", (object)Tell ?? "");
                cmdd.Parameters.AddWithValue("@DateSend", DateTime.Now.ToString("yyyy-MM-dd hh:mm tt"));
                cmdd.Parameters.AddWithValue("@State", State);
                con2.Open();
                cmdd.ExecuteNonQuery();
                con2.Close();
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
            }
            catch (Exception ex)
            {
                con2.Close();
                MessageBox.Show(ex.Message, "خطا");
            }
        }



        /// <summary>
        /// Builds a multi-line balance report for the banks listed in the rule's comma-separated
        /// BankId. It writes one line per listed bank, in the order GetBankBalance returns them
        /// rather than the order in BankId.
        /// </summary>
        void AnswerBankAdminMethod(List<csSecretaryAdmin> AnswerBankAdmin, msgSMS Message)
        {
            try
            {
                foreach (var _BankAdmin in AnswerBankAdmin)
                {
                    if (Message.MessagePsw.ToLower() == _BankAdmin.Psw.Substring(5).ToLower() && Message.Mobile == _BankAdmin.AdminTell)
                    {
                        SaveReciveMessageSecretaryAdmin(Message.Mobile, _BankAdmin.SecretaryName, _BankAdmin.Psw);


                        Thread.CurrentThread.CurrentCulture = new PersianCulture();
                        Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                        string MessageSend = "موجودی بانک های شما در تاریخ " + DateTime.Now.ToShortDateString() + " ساعت " + DateTime.Now.ToShortTimeString() + ":\n";
                        // All balances on the path are read first and filtered afterwards, even
                        // when only one bank is listed.
                        List<Reports.BankBalanceType> MyBankBalance = Asan.Reports.GetBankBalance(_BankAdmin.Path + "\\").ToList();

                        // Example: BankId "1,3," with balances for banks 1, 2 and 3. Bank 1
                        // matches the first entry. Bank 2 checks "1", then "3", then reaches the
                        // empty entry and stops. Bank 3 matches the second entry. An empty entry
                        // ends the scan, so in "1,,3" the 3 is never reached. Ids are compared as
                        // exact strings, so " 3" does not match 3.
                        List<string> SelectedBank = _BankAdmin.BankId.Split(',').ToList();
                        foreach (var GetBank in MyBankBalance)
                        {
                            foreach (var BankSelected in SelectedBank)
                            {
                                if (BankSelected != "")
                                {
                                    if (GetBank.BankID.ToString() == BankSelected)
                                    {
                                        MessageSend = MessageSend + " " + GetBank.BankName.ToString() + "= \n" + GetBank.Balance.ToString("N0") + " ريال" + "\n";
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }

                        }
                        // The closing phrase is added even when no bank matched, in which case the
                        // admin receives only the header and the closing words.
                        MessageSend = MessageSend + " می باشد.";

                        string CodePayGiri = SendAnswerMessage(MessageSend, _BankAdmin.AdminTell);
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                        SaveSendMessageSecretaryAdmin(MessageSend, CodePayGiri, _BankAdmin.SecretaryName, _BankAdmin.AdminTell);

                        AdminAnswer = true;
                    }
                }
            }
            catch (Exception xx)
            {
                System.Windows.Forms.MessageBox.Show(xx.Message, "خطا");
            }
        }

        /// <summary>
        /// Logs an admin request with the rule's full Psw, not the sender's text. flagSaveRecive is
        /// set first, so the fallback receive log in Answer is skipped even if this insert fails.
        /// </summary>
        void SaveReciveMessageSecretaryAdmin(string Mob, string SecretaryName, string messagepsw)
        {

            try
            {
                flagSaveRecive = true;
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                string strQuery =
"Insert into SecretaryReciveMessageAdmin  ([MessageText],[SecretaryName],[ReciveNumber],[DateRecive]) values (?,?,?,?) ";
                OleDbCommand cmdd = new OleDbCommand(strQuery, con2);
                cmdd.Parameters.AddWithValue("@MessageText", (object)messagepsw ?? "");
                cmdd.Parameters.AddWithValue("@SecretaryName", (object)SecretaryName ?? "");
                cmdd.Parameters.AddWithValue("@ReciveNumber", (object)Mob ?? "");
                cmdd.Parameters.AddWithValue("@DateRecive", DateTime.Now.ToString("yyyy-MM-dd hh:mm tt"));

                con2.Open();
                cmdd.ExecuteNonQuery();
                con2.Close();
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
            }
            catch (Exception ee)
            {
                con2.Close();
                System.Windows.Forms.MessageBox.Show(ee.Message, "خطا");
            }

        }

        /// <summary>
        /// Reads active admin rules. Column positions are passed in the order 0, 1, 2, 4, 6, 5, 3,
        /// so the constructor's parameter order, not the table order, decides which column fills
        /// each property.
        /// </summary>
        List<csSecretaryAdmin> AllSecretaryAdminActiveSelect()
        {
            try
            {
                DataSet ds = new DataSet();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  SecretaryAdmin where Active=true", con1);
                da.Fill(ds, "SecretaryAdmin");
                List<csSecretaryAdmin> MyAllSecretary = new List<csSecretaryAdmin>();
                foreach (var ms in ds.Tables["SecretaryAdmin"].DefaultView)
                {
                    MyAllSecretary.Add(new csSecretaryAdmin(
                            Convert.ToInt32((ms as DataRowView).Row.ItemArray[0]),
                            (ms as DataRowView).Row.ItemArray[1].ToString(),
                            Convert.ToBoolean((ms as DataRowView).Row.ItemArray[2]),
                            (ms as DataRowView).Row.ItemArray[4].ToString(),
                            (ms as DataRowView).Row.ItemArray[6].ToString(),
                            (ms as DataRowView).Row.ItemArray[5].ToString(),
                            (ms as DataRowView).Row.ItemArray[3].ToString()
                        ));
                }
                return MyAllSecretary;
            }
            catch (Exception)
            {
                return new List<csSecretaryAdmin>();
            }

        }
        #endregion

        #region -->  تابع پاسخ های منشی به مشتری

        /// <summary>
        /// Replies to every No rule without any match test, filling the template from the found
        /// customer.
        /// </summary>
        void AnswerNonPass(List<csecretary> NonCodePass, msgSMS Message, csReplaceMessage csreplaceMessage)

        {
            {
                try
                {
                    foreach (var NonCode in NonCodePass)
                    {
                        csCreateMessageFromFrame.ReadyMessage readyMessage = csCreateMessageFromFrame.PreparingMessage(NonCode.answermessage, csreplaceMessage);

                        string CodePayGiri = SendAnswerMessage(readyMessage.Message, Message.Mobile);
                        SaveSendMessageSecretary(readyMessage.Message, CodePayGiri, Message.Mobile, csreplaceMessage.CustomerName, NonCode.name);
                        flag = false;
                    }
                }

                catch (Exception vv)
                {
                    System.Windows.Forms.MessageBox.Show(vv.Message, "خطا");
                }

            }
        }

        /// <summary>
        /// Replies once for each Email rule when the text equals the customer's Email ignoring
        /// case. A null Email throws in ToLower, which lands in this handler's catch and ends only
        /// this handler.
        /// </summary>
        void AnswerEmailPass(List<csecretary> EmailCodePass, msgSMS Message, csReplaceMessage csreplaceMessage)

        {
            {
                try
                {
                    foreach (var EmailCode in EmailCodePass)
                    {

                        if (Message.MessagePsw.ToLower() == csreplaceMessage.Email.ToLower())
                        {
                            csCreateMessageFromFrame.ReadyMessage readyMessage = csCreateMessageFromFrame.PreparingMessage(EmailCode.answermessage, csreplaceMessage);

                            string CodePayGiri = SendAnswerMessage(readyMessage.Message, Message.Mobile);
                            SaveSendMessageSecretary(readyMessage.Message, CodePayGiri, Message.Mobile, csreplaceMessage.CustomerName, EmailCode.name);
                            flag = false;
                        }
                    }

                }

                catch (Exception o)
                {
                    System.Windows.Forms.MessageBox.Show(o.Message, "خطا");
                }

            }
        }

        /// <summary>
        /// Same pattern as the Email handler, using the customer's NationalCode, which
        /// ExistingThePerson fills from the Phm record.
        /// </summary>
        void AnswerNationalCodePass(List<csecretary> NationalCodePass, msgSMS Message, csReplaceMessage csreplaceMessage)

        {
            {
                try
                {
                    foreach (var NationalCode in NationalCodePass)
                    {
                        if (Message.MessagePsw.ToLower() == csreplaceMessage.NationalCode.ToLower())
                        {
                            csCreateMessageFromFrame.ReadyMessage readyMessage = csCreateMessageFromFrame.PreparingMessage(NationalCode.answermessage, csreplaceMessage);

                            string CodePayGiri = SendAnswerMessage(readyMessage.Message, Message.Mobile);
                            SaveSendMessageSecretary(readyMessage.Message, CodePayGiri, Message.Mobile, csreplaceMessage.CustomerName, NationalCode.name);
                            flag = false;
                        }
                    }

                }

                catch (Exception p)
                {
                    System.Windows.Forms.MessageBox.Show(p.Message, "خطا");

                }
            }
        }

        /// <summary>
        /// Same pattern, using Code, which ExistingThePerson fills from the Persons record's Code.
        /// </summary>
        void AnswerPersonCodePass(List<csecretary> PersonCodePass, msgSMS Message, csReplaceMessage csreplaceMessage)

        {
            {
                try
                {
                    foreach (var PersonCode in PersonCodePass)
                    {
                        if (Message.MessagePsw.ToLower() == csreplaceMessage.Code.ToLower())
                        {
                            csCreateMessageFromFrame.ReadyMessage readyMessage = csCreateMessageFromFrame.PreparingMessage(PersonCode.answermessage, csreplaceMessage);

                            string CodePayGiri = SendAnswerMessage(readyMessage.Message, Message.Mobile);
                            SaveSendMessageSecretary(readyMessage.Message, CodePayGiri, Message.Mobile, csreplaceMessage.CustomerName, PersonCode.name);
                            flag = false;
                        }
                    }

                }

                catch (Exception p)
                {
                    System.Windows.Forms.MessageBox.Show(p.Message, "خطا");
                }

            }
        }

        /// <summary>
        /// Same pattern, using the PostallCode field taken from the Phm record's PostalCode.
        /// </summary>
        void AnswerPostallCode(List<csecretary> PostallCodePass, msgSMS Message, csReplaceMessage csreplaceMessage)

        {
            {
                try
                {
                    foreach (var PostallCode in PostallCodePass)
                    {
                        if (Message.MessagePsw.ToLower() == csreplaceMessage.PostallCode.ToLower())
                        {
                            csCreateMessageFromFrame.ReadyMessage readyMessage = csCreateMessageFromFrame.PreparingMessage(PostallCode.answermessage, csreplaceMessage);

                            string CodePayGiri = SendAnswerMessage(readyMessage.Message, Message.Mobile);
                            SaveSendMessageSecretary(readyMessage.Message, CodePayGiri, Message.Mobile, csreplaceMessage.CustomerName, PostallCode.name);
                            flag = false;
                        }
                    }
                }

                catch (Exception p)
                {
                    System.Windows.Forms.MessageBox.Show(p.Message, "خطا");
                }

            }
        }

        /// <summary>
        /// Same pattern, using FaxNumber taken from the Phm record's Fax.
        /// </summary>
        void AnswerFaxPass(List<csecretary> FaxPass, msgSMS Message, csReplaceMessage csReplaceMessage)

        {
            {
                try
                {
                    foreach (var FaxCode in FaxPass)
                    {
                        if (Message.MessagePsw.ToLower() == csReplaceMessage.FaxNumber.ToLower())
                        {
                            csCreateMessageFromFrame.ReadyMessage readyMessage = csCreateMessageFromFrame.PreparingMessage(FaxCode.answermessage, csReplaceMessage);

                            string CodePayGiri = SendAnswerMessage(readyMessage.Message, Message.Mobile);
                            SaveSendMessageSecretary(readyMessage.Message, CodePayGiri, Message.Mobile, csReplaceMessage.CustomerName, FaxCode.name);
                            flag = false;
                        }
                    }
                }

                catch (Exception p)
                {
                    System.Windows.Forms.MessageBox.Show(p.Message, "خطا");
                }

            }
        }

        /// <summary>
        /// Same pattern, but with three candidate numbers per rule.
        /// </summary>
        void AnswerMobilePass(List<csecretary> MobilePass, msgSMS Message, csReplaceMessage csReplaceMessage)

        {
            {
                try
                {
                    foreach (var MobileCode in MobilePass)
                    {
                        // The rule fires when the text equals any of the customer's Tell2, Mobile
                        // or Tell, ignoring case; each Mob rule sends at most one reply.
                        if (Message.MessagePsw.ToLower() == csReplaceMessage.Tell2.ToLower()
                            || Message.MessagePsw.ToLower() == csReplaceMessage.Mobile.ToLower() || Message.MessagePsw.ToLower() == csReplaceMessage.Tell.ToLower())
                        {
                            csCreateMessageFromFrame.ReadyMessage readyMessage = csCreateMessageFromFrame.PreparingMessage(MobileCode.answermessage, csReplaceMessage);

                            string CodePayGiri = SendAnswerMessage(readyMessage.Message, Message.Mobile);
                            SaveSendMessageSecretary(readyMessage.Message, CodePayGiri, Message.Mobile, csReplaceMessage.CustomerName, MobileCode.name);
                            flag = false;
                        }
                    }
                }

                catch (Exception ooo)
                {
                    System.Windows.Forms.MessageBox.Show(ooo.Message, "خطا");
                }

            }
        }
        #endregion

        #region --> تابع تعیین مشتری و وجود داشتن

        /// <summary>
        /// Finds the sender in the Asan data at Path and builds the template values used by the
        /// replies. It first looks in Phm for a record whose Mobile or Tell2 equals the sender,
        /// then takes the Persons record with the same Code. If no Phm record matches, it looks in
        /// Persons by Tell and then back in Phm by Code. Any exception returns an empty
        /// csReplaceMessage, which Answer treats as an unknown sender.
        /// </summary>
        public static csReplaceMessage ExistingThePerson(msgSMS Message, string Path)
        {
            try
            {
                // گرفتن شخص از پیامک حسابیدار
                csReplaceMessage CustomerDetail = new csReplaceMessage();
                // Numbers are compared as exact strings, so the sender matches only when Phm
                // stores the number in the same format the gateway delivers.
                Phm getp = Asan.Phm.Get_phm(Path + "\\").Where(w => w.Mobile == Message.Mobile || w.Tell2 == Message.Mobile).FirstOrDefault();

                if (getp != null) //if message recivie is for a person
                {
                    Persons personEhsas = Persons.GetPersons(Path + "\\").Where(w => w.Code == getp.Code).FirstOrDefault();
                    Product product = null;
                    // A product whose code equals the whole message text fills the product fields.
                    // A failing product read is ignored here so the customer is still returned
                    // without product data.
                    try
                    {
                        product = Product.GetProduct(Path + "\\").Where(p => p.Code.ToString() == Message.MessagePsw.ToString()).FirstOrDefault();
                    }
                    catch { }
                    // A Phm match with no Persons record of the same Code leaves CustomerDetail
                    // empty, so the sender counts as unknown on this path.
                    if (personEhsas != null)//if any person has access with asan 
                    {
                        if (product != null) //if message is for this product
                        {
                            // ProductPrice comes from Mab2, the two extra prices from the first
                            // two Mabfo entries, and ProductCount is the sum of Ted. The amounts
                            // are formatted with N0 under whatever culture the thread has at this
                            // moment.
                            CustomerDetail = new csReplaceMessage()
                            {
                                CustomerName = personEhsas.Name,
                                Code = personEhsas.Code.ToString() ?? "",
                                Tell = personEhsas.Tell,
                                Mab = personEhsas.Mab.ToString() ?? "",
                                Jens = (int)personEhsas.Gender,
                                Mobile = getp.Mobile,
                                Tell2 = getp.Tell2,
                                FaxNumber = getp.Fax,
                                NationalCode = getp.NationalCode,
                                Email = getp.Email,
                                PostallCode = getp.PostalCode,
                                ProductName = product.Name ?? "",
                                ProductCount = product.Ted.Sum().ToString() ?? "0",
                                ProductPrice = product.Mab2.ToString("N0") ?? "",
                                ProductPriceOne = product.Mabfo[0].ToString("N0") ?? "",
                                ProductPriceTwo = product.Mabfo[1].ToString("N0") ?? "",
                            };
                        }
                        else
                        {
                            CustomerDetail = new csReplaceMessage()
                            {
                                CustomerName = personEhsas.Name,
                                Code = personEhsas.Code.ToString() ?? "",
                                Tell = personEhsas.Tell,
                                Mab = personEhsas.Mab.ToString() ?? "",
                                Jens = (int)personEhsas.Gender,
                                Mobile = getp.Mobile,
                                Tell2 = getp.Tell2,
                                FaxNumber = getp.Fax,
                                NationalCode = getp.NationalCode,
                                Email = getp.Email,
                                PostallCode = getp.PostalCode,
                            };
                        }
                    }
                }

                else
                {

                    // Fallback when no Phm record matches: a Persons record whose Tell equals the
                    // sender.
                    Asan.Persons CustomerDetails = Asan.Persons.GetPersons(Path + "\\").Where(w => w.Tell == Message.Mobile).FirstOrDefault();
                    Asan.Product product = null;
                    try
                    {
                        product = Asan.Product.GetProduct(Path + "\\").Where(p => p.Code.ToString() == Message.MessagePsw.ToString()).FirstOrDefault();
                    }
                    catch { }
                    if (CustomerDetails != null)
                    {
                        if (product != null)
                        {
                            // Phm fields are looked up by Code and left empty when no record
                            // exists. In this branch ProductPrice comes from Mab, not Mab2, and
                            // the two extra price fields are not set.
                            var CustomerEhSaser = Asan.Phm.Get_phm(Path + "\\").Where(w => w.Code == CustomerDetails.Code).FirstOrDefault();

                            CustomerDetail = new csReplaceMessage()
                            {
                                CustomerName = CustomerDetails.Name,
                                Code = CustomerDetails.Code.ToString() ?? "",
                                Tell = CustomerDetails.Tell,
                                Mab = CustomerDetails.Mab.ToString() ?? "",
                                Jens = (int)CustomerDetails.Gender,
                                //Ehsaseh
                                Mobile = CustomerEhSaser == null ? "" : CustomerEhSaser.Mobile,
                                Tell2 = CustomerEhSaser == null ? "" : CustomerEhSaser.Tell2,
                                FaxNumber = CustomerEhSaser == null ? "" : CustomerEhSaser.Fax.ToString(),
                                NationalCode = CustomerEhSaser == null ? "" : CustomerEhSaser.NationalCode.ToString(),
                                Email = CustomerEhSaser == null ? "" : CustomerEhSaser.Email,
                                PostallCode = CustomerEhSaser == null ? "" : CustomerEhSaser.PostalCode,
                                //Product
                                ProductName = product != null ? product.Name.ToString() ?? "" : "",
                                ProductCount = product != null ? product.Ted.Sum().ToString() ?? "0" : "",
                                ProductPrice = product != null ? product.Mab.ToString("N0") ?? "" : "",
                            };
                        }
                        else
                        {
                            var CustomerEhSaser = Asan.Phm.Get_phm(Path + "\\").Where(w => w.Code == CustomerDetails.Code).FirstOrDefault();

                            CustomerDetail = new csReplaceMessage()
                            {
                                CustomerName = CustomerDetails.Name,
                                Code = CustomerDetails.Code.ToString() ?? "",
                                Tell = CustomerDetails.Tell,
                                Mab = CustomerDetails.Mab.ToString() ?? "",
                                Jens = (int)CustomerDetails.Gender,
                                //Ehsaseh
                                Mobile = CustomerEhSaser == null ? "" : CustomerEhSaser.Mobile,
                                Tell2 = CustomerEhSaser == null ? "" : CustomerEhSaser.Tell2,
                                FaxNumber = CustomerEhSaser == null ? "" : CustomerEhSaser.Fax.ToString(),
                                NationalCode = CustomerEhSaser == null ? "" : CustomerEhSaser.NationalCode.ToString(),
                                Email = CustomerEhSaser == null ? "" : CustomerEhSaser.Email,
                                PostallCode = CustomerEhSaser == null ? "" : CustomerEhSaser.PostalCode,
                            };
                        }
                    }
                }
                return CustomerDetail;
            }
            catch (Exception)
            {

                return new csReplaceMessage();
            }
        }

        /// <summary>
        /// Writes the general receive log. Callers pass either a found customer or a new empty
        /// object, and a null name is stored as an empty SenderName. Failures close con2, are shown
        /// and are swallowed.
        /// </summary>
        void SaveReciveMessage(msgSMS Ms, csReplaceMessage Message = null)
        {

            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                string strQuery = "Insert into AllMesageRecive ([MessageText],[SenderName],[SenderNumber],[DateRecive]) values (?,?,?,?)";
                OleDbCommand cmdd = new OleDbCommand(strQuery, con2);
                cmdd.Parameters.AddWithValue("@MessageText", Ms.MessagePsw.ToString());
                cmdd.Parameters.AddWithValue("@SenderName", (object)Message.CustomerName ?? "");
                cmdd.Parameters.AddWithValue("@SenderNumber", Ms.Mobile.ToString());
                cmdd.Parameters.AddWithValue("@DateRecive", DateTime.Now.ToString("yyyy-MM-dd hh:mm tt"));

                con2.Open();
                cmdd.ExecuteNonQuery();
                con2.Close();
                Thread.CurrentThread.CurrentCulture = new PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new PersianCulture();
            }
            catch (Exception ex)
            {
                con2.Close();
                System.Windows.MessageBox.Show("خطا در ذخیره پیام ارسالی منشی" + ex.Message);
            }
        }

        /// <summary>
        /// For each Static rule, strips the 7-character "Static:" prefix and replies when the
        /// remainder equals the text ignoring case.
        /// </summary>
        void AnswerStatic(List<csecretary> answerAllMessage, msgSMS Message, csReplaceMessage CustomerDetail)
        {
            {

                try
                {
                    foreach (csecretary asan_SecretaryOperator in answerAllMessage)
                    {
                        if (Message.MessagePsw.ToLower() == asan_SecretaryOperator.psw.Substring(7).ToLower())
                        {
                            csCreateMessageFromFrame.ReadyMessage readyMessage = csCreateMessageFromFrame.PreparingMessage(asan_SecretaryOperator.answermessage, CustomerDetail);

                            string CodePayGiri = SendAnswerMessage(readyMessage.Message, Message.Mobile);
                            SaveSendMessageSecretary(readyMessage.Message, CodePayGiri, Message.Mobile, CustomerDetail.CustomerName, asan_SecretaryOperator.name);

                            flag = false;
                        }
                    }
                }

                catch (Exception bb)
                {
                    System.Windows.Forms.MessageBox.Show(bb.Message, "خطا");
                }

            }
        }

        /// <summary>
        /// Reads active customer rules, columns 0 to 4 by position. Any error returns an empty
        /// list, which disables all customer replies, including staticall.
        /// </summary>
        List<csecretary> AllSecretaryActiveSelect()
        {
            try
            {
                DataSet ds = new DataSet();
                OleDbDataAdapter da = new OleDbDataAdapter("select * from  Secretary where active=true", con1);
                da.Fill(ds, "Secretary");
                List<csecretary> MyAllSecretary = new List<csecretary>();
                foreach (var ms in ds.Tables["Secretary"].DefaultView)
                {
                    MyAllSecretary.Add(new csecretary(
                            Convert.ToInt32((ms as DataRowView).Row.ItemArray[0]),
                            (ms as DataRowView).Row.ItemArray[1].ToString(),
                             (ms as DataRowView).Row.ItemArray[2].ToString(),
                            Convert.ToBoolean((ms as DataRowView).Row.ItemArray[3]),
                            (ms as DataRowView).Row.ItemArray[4].ToString()
                        ));
                }
                return MyAllSecretary;
            }
            catch (Exception)
            {
                return new List<csecretary>();
            }

        }

        /// <summary>
        /// Sends each staticall rule's template. A null CustomerName marks an unknown sender: every
        /// customer field then becomes empty, zero, false or null. Mobile always comes from the
        /// message, so the template can still show the sender's number.
        /// </summary>
        void AnswerToStaticAll(List<csecretary> lstSecretary, msgSMS _Message, csReplaceMessage Cust)
        {
            try
            {
                foreach (var secretary in lstSecretary)
                {
                    //=============== قرار قرار دادن پارامترها برای تابع
                    #region
                    string CustomerName = Cust.CustomerName == null ? "" : Cust.CustomerName;
                    string Code = Cust.CustomerName == null ? "" : Cust.Code;
                    string Tell = Cust.CustomerName == null ? "" : Cust.Tell;
                    // Address is always empty here, whether or not a customer was found.
                    string Address = "";
                    int Jens = Cust.CustomerName == null ? 0 : Cust.Jens;
                    string Mobile = _Message.Mobile;
                    string Tell2 = Cust.CustomerName == null ? "" : Cust.Tell2;
                    string BankBranch = Cust.CustomerName == null ? "" : Cust.BankBranch;
                    string DateSar = Cust.CustomerName == null ? "" : Cust.DateSar;
                    string CheckNumber = Cust.CustomerName == null ? "" : Cust.CheckNumber;
                    string CheckAmount = Cust.CustomerName == null ? "" : Cust.CheckAmount;
                    string AccountNumber = Cust.CustomerName == null ? "" : Cust.AccountNumber;

                    string FaxNumber = Cust.CustomerName == null ? "" : Cust.FaxNumber;
                    string NationalCode = Cust.CustomerName == null ? "" : Cust.NationalCode;
                    string Email = Cust.CustomerName == null ? "" : Cust.Email;
                    string PostallCode = Cust.CustomerName == null ? "" : Cust.PostallCode;

                    string SecretaryProuduct = Cust.CustomerName == null ? "" : Cust.SecretaryProuduct;
                    string ProductName = Cust.CustomerName == null ? "" : Cust.ProductName;
                    string ProductPrice = Cust.CustomerName == null ? "" : Cust.ProductPrice;
                    string ProductPriceOne = Cust.CustomerName == null ? "" : Cust.ProductPriceOne;
                    string ProductPriceTwo = Cust.CustomerName == null ? "" : Cust.ProductPriceTwo;
                    string ProductCount = Cust.CustomerName == null ? "" : Cust.ProductCount;
                    string ProductVojode = Cust.CustomerName == null ? "" : Cust.ProductVojode;
                    string BirthDate = Cust.CustomerName == null ? "" : Cust.BirthDate;
                    bool BirthDateBool = Cust.CustomerName == null ? false : Cust.BirthDateBool;
                    string SendTime = Cust.CustomerName == null ? "" : Cust.SendTime;
                    bool DayAndYesterDay = Cust.CustomerName == null ? false : Cust.DayAndYesterDay;
                    DateTime? FactorDate = Cust.CustomerName == null ? (DateTime?)null : Cust.FactorDate;
                    bool Doc = Cust.CustomerName == null ? false : Cust.Doc;
                    #endregion

                    //------------------ قرار دادن پیام مخصوص مشتری اتوماتیک به همان منشی خاص مشتری
                    csReplaceMessage d = new csReplaceMessage(CustomerName, Code, Tell, Address, Jens, Mobile, Tell2, BankBranch, DateSar, CheckNumber,

                        CheckAmount, AccountNumber, FaxNumber, NationalCode, Email, PostallCode, SecretaryProuduct, ProductName, ProductPrice,

                        ProductPriceOne, ProductPriceTwo, ProductCount, ProductVojode, BirthDate, BirthDateBool, SendTime, DayAndYesterDay,
                        FactorDate, Doc);

                    // The rebuilt csReplaceMessage fills the rule's template; the result is sent
                    // to the sender and logged.
                    csCreateMessageFromFrame.ReadyMessage readyMessage = csCreateMessageFromFrame.PreparingMessage(secretary.answermessage, d);
                    string CodePayGiri = SendAnswerMessage(readyMessage.Message, _Message.Mobile);

                    // The receiver name is logged as empty here even when a customer was found.
                    SaveSendMessageSecretary(readyMessage.Message, CodePayGiri, _Message.Mobile, "", secretary.name);


                    flag = false;
                }
            }

            catch (Exception ff)
            {
                System.Windows.Forms.MessageBox.Show(ff.Message, "خطا");
            }
        }

        #endregion

        #region  --> ذخیره اطلاعات مربوط به پیام های ارسالی منشی

        /// <summary>
        /// Logs a customer reply, where ss is the gateway result from which StateSendMessage
        /// derives the status text and flag. Errors close con2, are shown in a message box and are
        /// swallowed, so the calling handler carries on with its next rule.
        /// </summary>
        public void SaveSendMessageSecretary(string _message, string ss, string _number, string _customerName, string SecretaryName)
        {
            {
                try
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                    string State = StateSendMessage(ss);
                    string strQuery =
        "Insert into SecretarySendMessage  ([MessageText],[CodePaygiri],[SecretaryName],[ReciveName],[ReciveNumber],[DateSend],[State],[Flag]) values (?,?,?,?,?,?,?,?) ";
                    OleDbCommand cmdd = new OleDbCommand(strQuery, con2);
                    cmdd.Parameters.AddWithValue("@MessageText", (object)_message ?? "");
                    cmdd.Parameters.AddWithValue("@CodePaygiri", (object)ss ?? "");
                    cmdd.Parameters.AddWithValue("@SecretaryName", (object)SecretaryName ?? "");
                    cmdd.Parameters.AddWithValue("@ReciveName", (object)_customerName ?? "");
                    cmdd.Parameters.AddWithValue("@ReciveNumber", (object)_number ?? "");
                    cmdd.Parameters.AddWithValue("@DateSend", DateTime.Now.ToString("yyyy-MM-dd hh:mm tt"));
                    cmdd.Parameters.AddWithValue("@State", State);
                    cmdd.Parameters.AddWithValue("@Flag", (State == "پیام ارسال شد" ? -1 : 0));
                    con2.Open();
                    cmdd.ExecuteNonQuery();
                    con2.Close();
                    Thread.CurrentThread.CurrentCulture = new PersianCulture();
                    Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                }
                catch (Exception ex)
                {
                    con2.Close();
                    System.Windows.MessageBox.Show("خطا در ذخیره پیام ارسالی منشی" + ex.Message);
                }
            }
        }
        #endregion

        #region  --> بررسی وضعیت پیام ها

        /// <summary>
        /// Maps a gateway result to a Persian status text. Only the listed codes count as failures;
        /// any other result, such as a tracking number, falls to the default sent text. Callers
        /// compare against that exact text to set Flag, so changing the default string means
        /// changing those comparisons too.
        /// </summary>
        public static string StateSendMessage(string ss)
        {
            try
            {
                string State = "";
                switch (ss)
                {
                    case "1": State = "شماره دریافت کننده معتبر نیست"; break;
                    case "2": State = "شماره خط نا معتبر است"; break;
                    case "3": State = "پارامتر Encoding نا معتبر است"; break;
                    case "4": State = "پارامتر MessageClass نا معتبر است"; break;
                    case "6": State = "پارامتر UDH نا معتبر است"; break;
                    case "13": State = "پیامک خالی است"; break;
                    case "14": State = "مشکل نامشخص رخ داده است"; break;
                    case "15": State = "سرور در هنگام ارسال پیام , مشغول بر طرف نمودن ایراد داخلی بوده است, پیام هادوباره ارسال شوند"; break;
                    case "16": State = "حساب غیر فعال میباشد"; break;
                    case "17": State = "حساب منقضی شده است"; break;
                    case "19": State = "درخواست دارای اعتبار نمی باشد"; break;
                    case "22": State = "استفاده از این سرویس برای این حساب مقدور نمی باشد"; break;
                    case "23": State = "به دلیل ترافیک بالا سرور آمادگی دریافت پیام جدید را ندار دوباره سعی کنید"; break;
                    case "24": State = "شناسه پیامک معتبر نمی باشد"; break;
                    case "25": State = "نوع سرویس درخواستی نامعتبر است"; break;
                    case "27": State = "شماره فرستنده در لیست غیر فعال شرکت همراه اول قرار دارد (ارسال پیامک تبلیغاتی برای این شماره امکان پذیر نمی باشد)"; break;
                    case "106": State = "آرایه گیرندگان خالی می باشد"; break;
                    case "107": State = "طول آرایه پارامتر گیرندگان بیشتراز حد مجاز است"; break;
                    case "108": State = "فیلد شماره فرستنده خالی میباشد"; break;
                    case "-1": State = "نام کاربری وب سرویس یا کلمه عبور وب سرویس اشتباه است"; break;
                    case "-2": State = "شماره گیرنده مجاز نمی باشدیا متن SMS خالی میباشد"; break;
                    case "-3": State = "اعتبار خط کافی نیست"; break;
                    case "-4": State = "خطا در برقراری ارتباط با وب سرویس"; break;
                    case "-5": State = "خطا در تراکنش های مالی"; break;
                    case "-11": State = "خطا در مشخصات ثبت شده"; break;
                    case "-15": State = "کاربر حق دسترسی ندارد"; break;
                    case "-100": State = "در حال حاضر امکان ارسال پیام وجود ندارد"; break;
                    case "IP BLOCK": State = "به دلیل ورود نادرست نام کاربری یا رمز عبور خط شما ظرف 24 ساعت مسدود می باشد"; break;
                    default: State = "پیام ارسال شد"; break;
                }
                return State;
            }
            catch (Exception)
            {
                return "در حال حاضر امکان ارسال پیام وجود ندارد";
            }
        }

        #endregion

        #region  --> بررسی وضعیت دریافتی و ارسال شده پیام ها

        /// <summary>
        /// Maps delivery-report codes to Persian status texts. Codes 1, 2, 4, 8 and 16 are delivery
        /// states, the negative codes are errors, and any other value returns the same default text
        /// as StateSendMessage.
        /// </summary>
        public static string StateMessage(string ss)
        {
            try
            {
                string State = "";
                switch (ss)
                {
                    case "-3": State = "خطا در انجام عملیات"; break;
                    case "-11": State = "نام کاربری یا کلمه عبور اشتباه است"; break;
                    case "-15": State = "کاربر حق دسترسی ندارد"; break;
                    case "-18": State = "یکی از مشخصات ثبت شده اشتباه است"; break;
                    case "1": State = "رسیده به گوشی"; break;
                    case "2": State = "نرسیده به گوشی"; break;
                    case "4": State = "در صف مخابرات"; break;
                    case "8": State = "رسیده به مخابرات"; break;
                    case "16": State = "نرسیده به مخابرات"; break;
                    default: State = "پیام ارسال شد"; break;
                }
                return State;
            }
            catch (Exception)
            {
                return "خطا در انجام عملیات";
            }
        }
        #endregion
    }
}
