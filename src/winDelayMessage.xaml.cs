using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Sends the given items now or after a delay in minutes, and records each send in
    /// AllMesageSend, where the send and not-sent reports and the summary read it. Every item
    /// handed in is sent: the callers pass only the rows they chose.
    /// </summary>
    public partial class winDelayMessage : Window
    {
        List<csWizardMessage> lstSend;
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);

        public winDelayMessage(List<csWizardMessage> _lstSend)
        {
            InitializeComponent();
            lstSend = _lstSend;
            lblCount.Text = "تعداد پیام ها: " + lstSend.Count;
        }

        /// <summary>
        /// One message to one number; the label is the receiver's name in the reports.
        /// </summary>
        public winDelayMessage(string text, string number, string label)
            : this(new List<csWizardMessage> { new csWizardMessage { Row = 1, Active = true, Name = label, Mob = number, MessageText = text } })
        {
        }

        private void btnSend_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                int minutes = 0;
                if (rdbDelay.IsChecked.Value && (!int.TryParse(txtMinutes.Text, out minutes) || minutes <= 0))
                {
                    MessageBox.Show("زمان تاخیر را به دقیقه وارد نمایید", "اخطار");
                    return;
                }
                winLoading.Loaded += (a, c) => { winLoading.Show(); };
                winLoading.Show();
                int sent = 0, notSent = 0;
                foreach (csWizardMessage item in lstSend)
                {
                    // With the phone filter on in the wizard the row's Tell is used; otherwise the
                    // first number it has, in the order Mob, Tell, Mob2.
                    string number = ucSendWizardMessage.SelectTellChecked && !string.IsNullOrEmpty(item.Tell) ? item.Tell
                        : !string.IsNullOrEmpty(item.Mob) ? item.Mob : !string.IsNullOrEmpty(item.Tell) ? item.Tell : item.Mob2 ?? "";
                    // A delayed send gives no answer, so it counts as sent.
                    string answer = "";
                    if (minutes > 0)
                        ClassSendSms.SendSms_Delay(MainWindow.LineMode, item.MessageText, number, minutes);
                    else
                        answer = ClassSendSms.SendSms_Single(MainWindow.LineMode, item.MessageText, number);
                    string state = csAnswerMessageSecretary.StateSendMessage(answer);
                    bool result = state == "پیام ارسال شد";
                    if (result) sent++; else notSent++;
                    SaveSendMessage(item, number, answer, state, result);
                }
                winLoading.Close();
                MessageBox.Show("تعداد پیام های ارسال شده: " + sent + "\nتعداد پیام های ارسال نشده: " + notSent, "ارسال پیام");
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                winLoading.Close();
            }
        }

        /// <summary>
        /// Same insert as the broadcast screen's, with the row's remaining columns, which the
        /// not-sent report reads back for a resend.
        /// </summary>
        private void SaveSendMessage(csWizardMessage item, string number, string answer, string state, bool result)
        {
            try
            {
                OleDbCommand cmd = new OleDbCommand("Insert into AllMesageSend  ([MessageText],[CodePaygiri],[User],[ReciveName],[ReciveNumber],[DateSend],[Resault],[Property],[CodeId],[Doc],[DateSare],[SendWithBirthDate],[BirthDate],[TimeSend],[DayAndYesterDay]) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ", con);
                // OleDb binds ? placeholders by position: keep this order.
                cmd.Parameters.AddWithValue("@MessageText", item.MessageText ?? "");
                cmd.Parameters.AddWithValue("@CodePaygiri", answer ?? "");
                cmd.Parameters.AddWithValue("@User", Convert.ToString(MainWindow.User));
                cmd.Parameters.AddWithValue("@ReciveName", item.Name ?? "");
                cmd.Parameters.AddWithValue("@ReciveNumber", number);
                cmd.Parameters.Add("@DateSend", OleDbType.Date).Value = DateTime.Now;
                cmd.Parameters.AddWithValue("@Resault", result);
                cmd.Parameters.AddWithValue("@Property", state ?? "");
                cmd.Parameters.AddWithValue("@CodeId", item.Code.ToString());
                cmd.Parameters.AddWithValue("@Doc", item.Doc);
                cmd.Parameters.AddWithValue("@DateSare", item.DateSar ?? "");
                cmd.Parameters.AddWithValue("@SendWithBirthDate", item.BirthDateBool);
                cmd.Parameters.AddWithValue("@BirthDate", item.BirthDate ?? "");
                cmd.Parameters.AddWithValue("@TimeSend", item.SendTime ?? "");
                cmd.Parameters.AddWithValue("@DayAndYesterDay", item.DayAndYesterDay);
                con.Open();
                cmd.ExecuteNonQuery();
                con.Close();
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
