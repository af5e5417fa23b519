/*
 * Shows counts of sent, unsent and received messages and of three secretary message tables, read
 * from an OLE DB database into text labels. When the control loads it counts every row of each
 * table. Once both date pickers hold a value, any change to either picker recounts only the rows
 * whose date falls between them. Both paths reuse one adapter field, one DataSet and one
 * connection, and they fill the counter fields and label texts in the same order. The date path
 * switches the thread culture to en-US while it builds its queries, then sets back the
 * PersianCulture that the load handler set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using System.Windows.Threading;
using System.Data;
using System.Data.OleDb;

using System.IO;

using System.Globalization;
using SendMessageProject.Classes;
namespace SendMessageProject
{
    public partial class ucSumaryReport : UserControl
    {
        #region event define
        public ucSumaryReport()
        {

            InitializeComponent();
        }
        #endregion event define
        /// <summary>
        /// Each counter is set just before its label text is taken from it, so it always holds the
        /// most recent count shown for that category.
        /// </summary>
        int countSend = 0;
        int countRecive = 0;
        int countNotSend = 0;
        int countSecretary = 0;
        int countSendSecretaryAdmin = 0;
        int countReciveSecretaryAdmin = 0;
        /// <summary>
        /// The adapter is replaced for every query. The connection is built once, when the control
        /// is created, from a static connection string. Fill opens and closes a closed connection
        /// on its own, so no explicit Open call is needed.
        /// </summary>
        OleDbDataAdapter db;
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);
        /// <summary>
        /// Fill adds rows to an existing table of the same name rather than replacing them. That is
        /// why Clear runs before a table is filled again.
        /// </summary>
        DataSet dd = new DataSet();

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {

            // Launches the help program from the Help folder under winLoginUserNamePass.Direct
            // only if it exists. Otherwise an error message box is shown.
            if (File.Exists(winLoginUserNamePass.Direct + @"\Help\SumaryReport.exe") == true)
            {
                System.Diagnostics.Process.Start(winLoginUserNamePass.Direct + @"\Help\SumaryReport.exe");
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

        private void btnHelp_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Swaps the small help image for the large one while the pointer is over the button.
            // MouseLeave swaps them back.
            imgSmalHelp.Visibility = Visibility.Hidden;
            imgLargeHelp.Visibility = Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Visible;
            imgLargeHelp.Visibility = Visibility.Hidden;
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            // The Persian culture is set before Sumary runs. SumaryByDate later restores this same
            // culture after temporarily switching away from it.
            System.Threading.Thread.CurrentThread.CurrentCulture = new SendMessageProject.Classes.PersianCulture();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new SendMessageProject.Classes.PersianCulture();

            Sumary();
        }
        /// <summary>
        /// Displaying Summary script (total no. of sent and received Record)
        /// </summary>
        private void Sumary()
        {

            // Ignores the date pickers and counts every row. It runs each time the control loads,
            // so the rows of an earlier load are cleared first.
            db = new OleDbDataAdapter("select * from  AllMesageSend WHERE Resault=1 ", con);
            dd.Clear();
            db.Fill(dd, "AllMesageSend");
            countSend = dd.Tables["AllMesageSend"].Rows.Count;
            txbSendMessage.Text = countSend.ToString();

            db = new OleDbDataAdapter("select * from  AllMesageSend WHERE Resault=0 ", con);
            // This Clear is needed because the next Fill targets the same AllMesageSend table.
            // Without it the Resault=1 rows would remain: with 40 sent and 7 unsent rows, the
            // unsent label would show 47.
            dd.Clear();
            db.Fill(dd, "AllMesageSend");
            countNotSend = dd.Tables["AllMesageSend"].Rows.Count;
            txbNotSendMessage.Text = countNotSend.ToString();


            db = new OleDbDataAdapter("select * from  AllMesageRecive", con);
            // No Clear is needed here. DataSet.Clear empties every table in the set, so
            // AllMesageRecive and the later tables were already emptied by the Clear calls above.
            db.Fill(dd, "AllMesageRecive");
            countRecive = dd.Tables["AllMesageRecive"].Rows.Count;
            txbReciveMessage.Text = countRecive.ToString();

            db = new OleDbDataAdapter("select * from  SecretarySendMessage", con);
            db.Fill(dd, "SecretarySendMessage");
            countSecretary = dd.Tables["SecretarySendMessage"].Rows.Count;
            txbSendSecretary.Text = countSecretary.ToString();

            db = new OleDbDataAdapter("select * from  SecretarySendMessageAdmin", con);
            db.Fill(dd, "SecretarySendMessageAdmin");
            countSendSecretaryAdmin = dd.Tables["SecretarySendMessageAdmin"].Rows.Count;
            txbSendAdminSecretary.Text = countSendSecretaryAdmin.ToString();

            db = new OleDbDataAdapter("select * from  SecretaryReciveMessageAdmin", con);
            db.Fill(dd, "SecretaryReciveMessageAdmin");
            countReciveSecretaryAdmin = dd.Tables["SecretaryReciveMessageAdmin"].Rows.Count;
            txbReciveAdminSecretary.Text = countReciveSecretaryAdmin.ToString();

        }


        /// <summary>
        /// The end picker may not go earlier than the chosen start, and it stays enabled only while
        /// a start date exists. The recount itself does nothing until both pickers have values.
        /// </summary>
        private void dtpStartDateSet_SelectionChanged_1(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (dtpStartDateSet.SelectedDateTime.HasValue)
            {
                dtpEndDateSet.MinDate = dtpStartDateSet.SelectedDateTime.Value;
                this.dtpEndDateSet.IsEnabled = true;
            }
            else
            {
                this.dtpEndDateSet.IsEnabled = false;
            }
            SumaryByDate();
        }


        /// <summary>
        /// Mirrors the start handler. The chosen end becomes the latest date the start picker
        /// offers, which keeps the start at or before the end.
        /// </summary>
        private void dtpEndDateSet_SelectionChanged_1(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (dtpEndDateSet.SelectedDateTime.HasValue)
            {
                dtpStartDateSet.MaxDate = dtpEndDateSet.SelectedDateTime.Value;
            }
            SumaryByDate();
        }

        private void SumaryByDate()
        {
            // Nothing runs unless both dates are set, so the labels keep their previous counts
            // until then.
            if (dtpStartDateSet.SelectedDateTime.HasValue && dtpEndDateSet.SelectedDateTime.HasValue)
            {
                // en-US makes ToShortDateString produce a Gregorian month/day/year string for the
                // query text. Under the Persian culture that text would follow the Persian
                // calendar instead.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                // Jet connection strings get dates wrapped in # marks as date literals. Any other
                // provider receives the same text as a quoted string, and that provider does the
                // comparison.
                if (con.ConnectionString.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0"))
                {
                    // Both bounds come from .Date, so each is midnight of its chosen day, and both
                    // comparisons are inclusive.
                    db = new OleDbDataAdapter(string.Format("select * from  AllMesageSend WHERE Resault=1 and DateSend >= #{0}# and DateSend<=#{1}#", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);
                }
                else
                {
                    db = new OleDbDataAdapter(string.Format("select * from  AllMesageSend WHERE Resault=1 and DateSend >= '{0}' and DateSend<='{1}'", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);
                }

                // Each query is preceded by Clear, so every count reflects only the current range
                // and not rows left by an earlier query or an earlier range.
                dd.Clear();
                db.Fill(dd, "AllMesageSend");
                countSend = dd.Tables["AllMesageSend"].Rows.Count;
                txbSendMessage.Text = countSend.ToString();
                if (con.ConnectionString.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0"))
                {
                    db = new OleDbDataAdapter(string.Format("select * from  AllMesageSend WHERE Resault=0 and DateSend >= #{0}# and DateSend<=#{1}#", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);
                }
                else
                {
                    db = new OleDbDataAdapter(string.Format("select * from  AllMesageSend WHERE Resault=0 and DateSend >= '{0}' and DateSend<='{1}'", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);

                }
                dd.Clear();
                db.Fill(dd, "AllMesageSend");
                countNotSend = dd.Tables["AllMesageSend"].Rows.Count;
                txbNotSendMessage.Text = countNotSend.ToString();


                // Received messages are filtered on DateRecive rather than DateSend. The same
                // holds for the admin received table further down.
                if (con.ConnectionString.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0"))
                {
                    db = new OleDbDataAdapter(string.Format("select * from  AllMesageRecive Where DateRecive >= #{0}# and DateRecive<=#{1}#", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);
                }
                else
                {
                    db = new OleDbDataAdapter(string.Format("select * from  AllMesageRecive Where DateRecive >= '{0}' and DateRecive<='{1}'", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);
                }
                dd.Clear();
                db.Fill(dd, "AllMesageRecive");
                countRecive = dd.Tables["AllMesageRecive"].Rows.Count;
                txbReciveMessage.Text = countRecive.ToString();
                // Secretary sent messages use the same DateSend bounds and the same provider split
                // as the message queries above.
                if (con.ConnectionString.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0"))
                {
                    db = new OleDbDataAdapter(string.Format("select * from  SecretarySendMessage where DateSend >= #{0}# and DateSend<=#{1}#", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);
                }
                else
                {

                    db = new OleDbDataAdapter(string.Format("select * from  SecretarySendMessage where DateSend >= '{0}' and DateSend<='{1}'", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);

                }
                dd.Clear();
                db.Fill(dd, "SecretarySendMessage");
                countSecretary = dd.Tables["SecretarySendMessage"].Rows.Count;
                txbSendSecretary.Text = countSecretary.ToString();

                if (con.ConnectionString.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0"))
                {
                    db = new OleDbDataAdapter(string.Format("select * from  SecretarySendMessageAdmin where DateSend >= #{0}# and DateSend<=#{1}#", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);
                }
                else
                {
                    db = new OleDbDataAdapter(string.Format("select * from  SecretarySendMessageAdmin where DateSend >= '{0}' and DateSend<='{1}'", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);

                }
                dd.Clear();
                db.Fill(dd, "SecretarySendMessageAdmin");
                countSendSecretaryAdmin = dd.Tables["SecretarySendMessageAdmin"].Rows.Count;
                txbSendAdminSecretary.Text = countSendSecretaryAdmin.ToString();

                if (con.ConnectionString.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0"))
                {
                    db = new OleDbDataAdapter(string.Format("select * from  SecretaryReciveMessageAdmin where DateRecive >= #{0}# and DateRecive<=#{1}#", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);

                }
                else
                {
                    db = new OleDbDataAdapter(string.Format("select * from  SecretaryReciveMessageAdmin where DateRecive >= '{0}' and DateRecive<='{1}'", dtpStartDateSet.SelectedDateTime.Value.Date.ToShortDateString(), dtpEndDateSet.SelectedDateTime.Value.Date.ToShortDateString()), con);
                }
                dd.Clear();
                db.Fill(dd, "SecretaryReciveMessageAdmin");
                countReciveSecretaryAdmin = dd.Tables["SecretaryReciveMessageAdmin"].Rows.Count;
                txbReciveAdminSecretary.Text = countReciveSecretaryAdmin.ToString();

                // Restores the culture set by the load handler, so the rest of the control formats
                // values with the Persian culture again.
                System.Threading.Thread.CurrentThread.CurrentCulture = new SendMessageProject.Classes.PersianCulture();
                System.Threading.Thread.CurrentThread.CurrentUICulture = new SendMessageProject.Classes.PersianCulture();
            }
        }
    }
}
