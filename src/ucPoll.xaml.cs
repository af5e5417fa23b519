/*
 * Lets the user build a poll and store it in the Poll table over OleDb: a name, a list of numeric
 * code and option pairs, several flags, and an expiry date and time. The parameterless constructor
 * opens it for a new poll, which SaveDataBase inserts. The csReportPoll constructor sets report,
 * so UserControl_Loaded_1 fills the controls from that object and btnSave_Click_1 updates its row
 * by Id. The pairs live in the poll list, which add, delete and load change and then rebind to
 * lstAllMessage, and BtnSave enables saving only when there is a name and at least one pair. The
 * thread culture is set to PersianCulture when the date picker or control loads, and to en-US
 * while saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Threading;
using System.Globalization;
using winForm = System.Windows.Forms;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucPoll.xaml
    /// </summary>
    public partial class ucPoll : UserControl
    {
        /// <summary>
        /// One connection is shared by UpdateDataBase, SaveDataBase and RepeatRow. The two writers
        /// open and close it around their single command.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connection);
        /// <summary>
        /// RepeatRow reuses this DataSet and clears it before each fill, so the rows it returns
        /// come only from the latest query.
        /// </summary>
        DataSet dd = new DataSet();
        /// <summary>
        /// Holds the answer pairs in the order they were added. After every add, delete or load it
        /// is rebound as lstAllMessage's ItemsSource.
        /// </summary>
        List<csAnswerPoll> poll = new List<csAnswerPoll>();
        private OleDbDataAdapter db;
        /// <summary>
        /// This is true only when the csReportPoll constructor is used. It makes Loaded fill the
        /// form from list and makes Save update rather than insert.
        /// </summary>
        bool report = false;
        /// <summary>
        /// The poll being edited. Its Id picks the row that UpdateDataBase changes and that the
        /// clash check ignores.
        /// </summary>
        csReportPoll list;

        public ucPoll()
        {
            report = false;
            InitializeComponent();
        }
        public ucPoll(csReportPoll _list)
        {
            report = true;
            list = _list;
            InitializeComponent();
        }

        /// <summary>
        /// Checks the input, joins the pairs into one string and builds the expiry from the date
        /// and time pickers. It then inserts or updates, but first checks for a clash with other
        /// active polls when the poll is marked active.
        /// </summary>
        private void btnSave_Click_1(object sender, RoutedEventArgs e)
        {
            // The date and the time are checked before they are parsed below. The later HasValue
            // test repeats the date check, so its else branch is only reached if this one is removed.
            if (dtpStartDateSet.SelectedDateTime.HasValue==false || tmpExpire.Value.HasValue==false)
            {
                winForm.MessageBox.Show("تاریخ و ساعت را انتخاب کنید");
                return;
            }

            string answer = "";

            // The pairs are read from the list box's bound source, in the order they are
            // displayed.
            foreach (csAnswerPoll PollAnswer in lstAllMessage.ItemsSource)
            {
                // Each answer pair is stored as "code,option;". For example, codes 1 "Yes" and 2
                // "No" give "1,Yes;2,No;". A ',' or ';' in the option text is stored as the Persian
                // '،' or '؛', because UserControl_Loaded_1 splits on them.
                answer += PollAnswer.AnswerRecive + "," + PollAnswer.Sinary.Replace(',', '،').Replace(';', '؛') + ";";

            }
            // Under en-US the DateSeparator is '/' and ToString("MM/dd/yyyy") gives Gregorian
            // month, day and year, in that order. This culture stays on the thread until the date
            // picker or the control sets PersianCulture again.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            char delimiter = Convert.ToChar(CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator);
            string[] substrings = dtpStartDateSet.SelectedDateTime.Value.Date.ToString("MM/dd/yyyy").Split(delimiter);
            // A time of 14:30 becomes "14:30", which is split into hour 14 and minute 30.
            string[] timeParts = tmpExpire.Value.Value.ToString("HH:mm").Split(':');
            // The picked day is combined with the hour and minute from tmpExpire, and the seconds
            // are set to zero. Despite its name, StartDate is saved as the expiry date.
            DateTime StartDate = new DateTime(Convert.ToInt32(substrings[2].Substring(0, 4)), Convert.ToInt32(substrings[0]), Convert.ToInt32(substrings[1]), Convert.ToInt32(timeParts[0]), Convert.ToInt32(timeParts[1].Substring(0, 2)), 0);

            if (dtpStartDateSet.SelectedDateTime.HasValue)
            {
                if (report)
                {
                    // The clash check runs only when the poll is active. Inactive polls are
                    // written without it.
                    if (chkActive.IsChecked.Value)
                    {
                        DataRowCollection users = RepeatRow();
                        // While editing, the poll's own row is no clash, but any other active
                        // unexpired poll is.
                        if (users.Cast<DataRow>().Any(r => Convert.ToInt32(r["id"]) != list.Id))
                        {
                            MessageBox.Show("در این تاریخ نظر سنجی دارید");
                        }
                        else
                        {
                            UpdateDataBase(answer, StartDate);
                            System.Windows.MessageBox.Show("تغییرات باموفقییت اعمال شد");
                        }
                    }
                    else
                    {
                        UpdateDataBase(answer, StartDate);
                        System.Windows.MessageBox.Show("تغییرات باموفقییت اعمال شد");
                    }
                }
                else
                {
                    // Only new polls must expire after now. An edited poll may keep an expiry that
                    // has already passed.
                    if (StartDate <= DateTime.Now)
                    {
                        MessageBox.Show("تاریخ اعتبار نمی تواند کمتر از زمان حال باشد");
                        return;
                    }
                    if (chkActive.IsChecked.Value)
                    {
                        DataRowCollection users = RepeatRow();
                        // Any active, unexpired row in the table blocks inserting another active
                        // poll.
                        if (users.Count > 0)
                        {
                            MessageBox.Show("در این تاریخ نظر سنجی دارید");
                            return;
                        }
                        else
                        {
                            SaveDataBase(answer, StartDate);
                        }
                    }
                    else
                    {
                        SaveDataBase(answer, StartDate);
                    }
                }
            }
            else
            {
                MessageBox.Show("تاریخ اعتبار را وارد نمایید");
            }

        }
        /// <summary>
        /// OleDb binds the ? markers by position, not by parameter name. The parameters must
        /// therefore be added in the order of the SET list, with the Id last.
        /// </summary>
        private void UpdateDataBase(string MessageAnswer, DateTime ExpireDate)
        {
            OleDbCommand com1 = new OleDbCommand(" ", con);
            com1.Parameters.Clear();

            string str = "UPDATE [Poll]  SET [PollName]=?,[Active]=?,[QuestionAndAnswer]=?,[ExpireDate]=?,[MultiAnswerFromOne]=?,[ConfirmSendTrue]=?,[ConfirmTexture]=?,[SenderForFalse]=?,[FalseSmsTexture]=?,[DateSet]=? where id=?";
            com1.Parameters.AddWithValue("@PollName", txtPollName.Text);
            // A checked box is stored here as the text "-1", while SaveDataBase stores "1".
            // RepeatRow's test active<>0 counts both as active.
            com1.Parameters.AddWithValue("@Active", (chkActive.IsChecked.Value ? -1 : 0).ToString());
            com1.Parameters.AddWithValue("@QuestionAndAnswer", MessageAnswer);
            // The expiry and DateSet are written as "yyyy-MM-dd HH:mm" text, the same format
            // RepeatRow compares ExpireDate against.
            com1.Parameters.AddWithValue("@ExpireDate", ExpireDate.ToString("yyyy-MM-dd HH:mm"));
            com1.Parameters.AddWithValue("@MultiAnswerFromOne", (chkMultiAnswerFromOne.IsChecked.Value ? -1 : 0).ToString());
            com1.Parameters.AddWithValue("@ConfirmSendTrue", (chkConfirmSendTrue.IsChecked.Value ? -1 : 0).ToString());
            com1.Parameters.AddWithValue("@ConfirmTexture", txtConfirmTexture.Text);
            com1.Parameters.AddWithValue("@SenderForFalse", (chkSenderForFalse.IsChecked.Value ? -1 : 0).ToString());
            com1.Parameters.AddWithValue("@FalseSmsTexture", txtFalseSmsTexture.Text);
            com1.Parameters.AddWithValue("@DateSet", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            com1.Parameters.AddWithValue("@Id", list.Id);

            con.Open();
            com1.CommandText = str;

            com1.ExecuteNonQuery();
            con.Close();
        }
        /// <summary>
        /// Returns every Poll row whose Active is not zero and whose ExpireDate is later than the
        /// current minute. The Jet 4.0 provider takes the date between # signs, and any other
        /// provider takes it in quotes. The literal is built only from the clock, not from user
        /// input.
        /// </summary>
        private DataRowCollection RepeatRow()
        {
            if (con.ConnectionString.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0"))
            {
                db = new OleDbDataAdapter(String.Format("select * from  Poll WHERE active<>0 and ExpireDate>#{0}#", DateTime.Now.ToString("yyyy-MM-dd HH:mm")), con);
            }
            else
            {
                db = new OleDbDataAdapter(String.Format("select * from  Poll WHERE active<>0 and ExpireDate>'{0}'", DateTime.Now.ToString("yyyy-MM-dd HH:mm")), con);
            }

            dd.Clear();
            // Fill opens the shared connection if it is closed and leaves it as it found it.
            db.Fill(dd, "Poll");
            DataRowCollection users = dd.Tables["Poll"].Rows;
            return users;
        }
        /// <summary>
        /// Inserts a new row with the same fields as UpdateDataBase, minus the Id. It then confirms
        /// and resets the form for the next poll. chkActive and the time picker keep their values.
        /// </summary>
        private void SaveDataBase(string MessageAnswer, DateTime ExpireDate)
        {
            OleDbCommand com1 = new OleDbCommand(" ", con);
            com1.Parameters.Clear();

            // As with the update, the parameters must be added in the same order as the column
            // list.
            string str = "Insert into Poll  ([PollName],[Active],[QuestionAndAnswer],[ExpireDate],[MultiAnswerFromOne],[ConfirmSendTrue],[ConfirmTexture],[SenderForFalse],[FalseSmsTexture],[DateSet]) values (?,?,?,?,?,?,?,?,?,?)";
            com1.Parameters.AddWithValue("@PollName", txtPollName.Text);
            com1.Parameters.AddWithValue("@Active", (chkActive.IsChecked.Value ? 1 : 0).ToString());
            com1.Parameters.AddWithValue("@QuestionAndAnswer", MessageAnswer);
            com1.Parameters.AddWithValue("@ExpireDate", ExpireDate.ToString("yyyy-MM-dd HH:mm"));
            com1.Parameters.AddWithValue("@MultiAnswerFromOne", (chkMultiAnswerFromOne.IsChecked.Value ? 1 : 0).ToString());
            com1.Parameters.AddWithValue("@ConfirmSendTrue", (chkConfirmSendTrue.IsChecked.Value ? 1 : 0).ToString());
            com1.Parameters.AddWithValue("@ConfirmTexture", txtConfirmTexture.Text);
            com1.Parameters.AddWithValue("@SenderForFalse", (chkSenderForFalse.IsChecked.Value ? 1 : 0).ToString());
            com1.Parameters.AddWithValue("@FalseSmsTexture", txtFalseSmsTexture.Text);
            com1.Parameters.AddWithValue("@DateSet", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

            con.Open();
            com1.CommandText = str;

            com1.ExecuteNonQuery();
            con.Close();

            System.Windows.MessageBox.Show("ثبت باموفقییت انجام شد");

            txtPollName.Text = "";
            txtSinany.Text = "";
            txtConfirmTexture.Text = "";
            txtAnswerRecive.Text = "";
            txtFalseSmsTexture.Text = "";
            // The list box is unbound before poll is cleared, so it shows nothing until the next
            // add rebinds it.
            lstAllMessage.ItemsSource = null;
            chkConfirmSendTrue.IsChecked = false;
            chkMultiAnswerFromOne.IsChecked = false;
            chkSenderForFalse.IsChecked = false;
            dtpStartDateSet. SelectedDateTime = null;

            poll.Clear();
        }
        private void btnSave_MouseEnter_1(object sender, MouseEventArgs e)
        {
        }

        private void btnSave_MouseLeave_1(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Resets the same fields as a successful insert, but touches no data. In edit mode the
        /// stored row stays as it was until Save is clicked.
        /// </summary>
        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            txtPollName.Text = "";
             txtSinany.Text = "";
 txtConfirmTexture.Text = "";
            txtAnswerRecive.Text = "";
txtFalseSmsTexture.Text = "";
                        lstAllMessage.ItemsSource = null;
            chkConfirmSendTrue.IsChecked = false;
            chkMultiAnswerFromOne.IsChecked = false;
            chkSenderForFalse.IsChecked = false;
            dtpStartDateSet.SelectedDateTime = null;

            poll.Clear();
        }

        private void btnCancel_MouseEnter_1(object sender, MouseEventArgs e)
        {
        }

        private void btnCancel_MouseLeave_1(object sender, MouseEventArgs e)
        {
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
         
        }

        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
        }

        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// A pair is rejected if its code or its option text already appears in the list; either
        /// match is enough. With 1 "Yes" stored, both 1 "Maybe" and 2 "Yes" are refused.
        /// </summary>
        private void btnAddGroup_Click_1(object sender, RoutedEventArgs e)
        {
            var hasRepeatRow = from p in poll
                               where p.AnswerRecive == txtAnswerRecive.Text || p.Sinary == txtSinany.Text
                               select p;
            if (hasRepeatRow.Any())
            {
                MessageBox.Show("پیام دریافتی نمی تواند تکراری باشد");
            }
            else
            {
                poll.Add(new csAnswerPoll(txtAnswerRecive.Text, txtSinany.Text));
                txtAnswerRecive.Text = "";
                txtSinany.Text = "";
            }
            // poll is the same List instance and does not signal changes. Binding null first makes
            // the list box reload the items.
            lstAllMessage.ItemsSource = null;
            lstAllMessage.ItemsSource = poll;

            // The pair count has changed, so the Save button's state is rechecked.
            BtnSave();
        }

        private void btnAddGroup_MouseEnter_1(object sender, MouseEventArgs e)
        {
        }

        private void btnAddGroup_MouseLeave_1(object sender, MouseEventArgs e)
        {
        }

        private void lstAllMessage_Loaded_1(object sender, RoutedEventArgs e)
        {

        }

        private void lstAllMessage_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {

        }

        private void tmpExpire_Loaded_1(object sender, RoutedEventArgs e)
        {
        }

        private void chkConfirmSendTrue_Checked_1(object sender, RoutedEventArgs e)
        {
            txtConfirmTexture.IsEnabled = true;
        }

        private void chkConfirmSendTrue_Unchecked_1(object sender, RoutedEventArgs e)
        {
            txtConfirmTexture.IsEnabled = false;
        }

        private void chkSenderForFalse_Checked_1(object sender, RoutedEventArgs e)
        {
            txtFalseSmsTexture.IsEnabled = true;
        }

        private void chkSenderForFalse_Unchecked_1(object sender, RoutedEventArgs e)
        {
            txtFalseSmsTexture.IsEnabled = false;
        }

        private void chkSenderForRepeat_Checked_1(object sender, RoutedEventArgs e)
        {

        }

        private void chkSenderForRepeat_Unchecked_1(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Typed text is let through only if Convert.ToInt32 accepts it. Each typed piece is
        /// checked alone, so digits pass, while a lone '-' or a letter throws and is blocked.
        /// </summary>
        private void txtAnswerRecive_PreviewTextInput_1(object sender, TextCompositionEventArgs e)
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

        private void txtAnswerRecive_TextChanged_1(object sender, TextChangedEventArgs e)
        {
             // Add is enabled only when both the code and the option are non-blank after trimming.
             // txtSinany_TextChanged_1 repeats the same test.
             if (txtAnswerRecive.Text.Trim() != "" && txtSinany.Text.Trim() != "")
            {
                btnAddGroup.IsEnabled = true;
            }
            else
            {
                btnAddGroup.IsEnabled = false;
            }
        }

        private void txtSinany_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            if (txtAnswerRecive.Text.Trim() != "" && txtSinany.Text.Trim() != "")
            {
                btnAddGroup.IsEnabled = true;
            }
            else
            {
                btnAddGroup.IsEnabled = false;
            }
        }

        private void Delete_Click_1(object sender, RoutedEventArgs e)
        {
            // With nothing selected, SelectedItem is null and Remove finds no match, so the list
            // stays the same but is still rebound.
            poll.Remove(lstAllMessage.SelectedItem as csAnswerPoll);
            lstAllMessage.ItemsSource = null;
            lstAllMessage.ItemsSource = poll;
            BtnSave();
        }

        private void txtPollName_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            BtnSave();
        }
        /// <summary>
        /// Save is enabled once there is a trimmed name and at least one pair is bound. The date
        /// and time are checked only when the button is clicked.
        /// </summary>
        private void BtnSave()
        {
            if (txtPollName.Text.Trim() != "" && lstAllMessage.ItemsSource != null && poll.Count>0)
            {
                btnSave.IsEnabled = true;
            }
            else
            {
                btnSave.IsEnabled = false;
            }
        }

        private void dtpStartDateSet_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // This brings back PersianCulture after a save has left the thread in en-US.
            Thread.CurrentThread.CurrentCulture = new PersianCulture();
            Thread.CurrentThread.CurrentUICulture = new PersianCulture();
            BtnSave();
        }

        private void dtpStartDateSet_Loaded_1(object sender, RoutedEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = new PersianCulture();
            Thread.CurrentThread.CurrentUICulture = new PersianCulture();

        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            // The culture is set before the pickers are filled from list.
            Thread.CurrentThread.CurrentCulture = new PersianCulture();
            Thread.CurrentThread.CurrentUICulture = new PersianCulture();
            if (report)
            {
                txtConfirmTexture.Text = list.ConfirmTexture;
                txtFalseSmsTexture.Text = list.FalseSmsTexture;
                txtPollName.Text = list.PollName;
                chkActive.IsChecked = list.Active;
                chkConfirmSendTrue.IsChecked = list.ConfirmSendTrue;
                chkMultiAnswerFromOne.IsChecked = list.MultiAnswerFromOne;
                chkSenderForFalse.IsChecked = list.SendForFalse;


                // The one stored expiry fills both the time picker and the date picker.
                tmpExpire.Value = list.ExpireDate;
                dtpStartDateSet.SelectedDateTime = list.ExpireDate;

                poll.Clear();
                // The stored text is split back into pairs. "1,Yes;2,No;" gives "1,Yes", "2,No"
                // and a trailing empty piece, which is skipped. Each remaining piece is split on
                // ',' into the code and the option.
                string[] mesage = list.AnswerAndQues.Split(';');
                foreach (var item in mesage)
                {
                    if (item != "")
                    {
                        string[] answerPair = item.Split(',');
                        poll.Add(new csAnswerPoll(answerPair[0], answerPair[1]));
                    }
                }
                lstAllMessage.ItemsSource = null;
                lstAllMessage.ItemsSource = poll;
                BtnSave();
            }
            else
            {
                // For a new poll, days before today cannot be picked, and the time picker starts
                // at the current hour and minute.
                dtpStartDateSet.MinDate = DateTime.Now;
                tmpExpire.Value = Convert.ToDateTime(DateTime.Now.ToString("hh:mm tt"));
            }
        }
    }
}
