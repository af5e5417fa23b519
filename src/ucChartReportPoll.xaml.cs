/*
 * Draws a bar chart of the replies to one poll. Each answer parsed from Poll.AnswerAndQues gets
 * its own bar, counting the accepted replies whose text matches it, and on load one more bar
 * counts the rejected replies. AllReciveMessage loads the accepted replies into the shared dd
 * DataSet and returns the split answer list; SelectAnswer parses it, and Column adds one series
 * per answer to a fresh diagram that is then assigned to ccPoll. Every query uses Poll.Id, so Poll
 * must be set through the constructor that takes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Data.OleDb;
using SendMessageProject.Classes;
using DevExpress.Xpf.Charts;
using System.Data;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucChartReportPoll.xaml
    /// </summary>
    public partial class ucChartReportPoll : UserControl
    {
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);
        /// <summary>
        /// Used by every AllReciveMessage call, which clears it before refilling it.
        /// </summary>
        DataSet dd = new DataSet();
        csReportPoll Poll;
        OleDbDataAdapter db;
        BarSideBySideSeries2D answerSeries;
        public ucChartReportPoll()
        {
            InitializeComponent();

            
        }
        /// <summary>
        /// The only constructor that sets Poll, which every chart query and the details button
        /// read.
        /// </summary>
        public ucChartReportPoll(csReportPoll _Poll)
        {
            this.Poll = _Poll;
            InitializeComponent();
           
        }
        private void btnCancel_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
           
        }

        private void btnCancel_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            
        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            
        }

        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
        }

        private void btnHelp_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
           
        }

        private void btnHelp_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            List<csReciveMessagePoll> Rep = new List<csReciveMessagePoll>();
            List<csAnswerPoll> lstpoll = new List<csAnswerPoll>();
            string[] _row = AllReciveMessage(Rep);
            lstpoll.Clear();
            SelectAnswer(lstpoll, _row);


            XYDiagram2D xyDiagram = new XYDiagram2D();
            for (int ik = 1; ik <= lstpoll.Count; ik++)
            {
                BarSideBySideSeries2D answerSeries = new BarSideBySideSeries2D();
                Column(Rep, lstpoll, xyDiagram, ik, answerSeries);
            }

            // Only the load path adds this rejected-replies bar; rdbPaei_Checked_1 rebuilds the
            // chart without it.
            BarSideBySideSeries2D unacceptableSeries = new BarSideBySideSeries2D();
            unacceptableSeries.ColorEach = true;
            unacceptableSeries.Points.Add(new SeriesPoint("غیر قابل قبول", AllReciveMessage_Not_Apply()));
            unacceptableSeries.LabelsVisibility = true;
            xyDiagram.Series.Add(unacceptableSeries);

            ccPoll.Diagram = xyDiagram;
        }

        /// <summary>
        /// Each non-empty entry is split on ',' and its first two parts are passed to csAnswerPoll,
        /// so "1,Yes;2,No;" yields two answers and the trailing empty piece is skipped. An entry
        /// without a comma throws at j[1].
        /// </summary>
        private static void SelectAnswer(List<csAnswerPoll> lstpoll, string[] row)
        {
            foreach (string item in row)
            {
                if (item != "")
                {
                    string[] j = item.Split(',');
                    lstpoll.Add(new csAnswerPoll(j[0], j[1]));
                }
            }
        }

        /// <summary>
        /// Counts the replies whose MessageText exactly equals the AnswerRecive of answer ik and
        /// plots that count under its Sinary label; ik starts at 1, hence ik - 1.
        /// </summary>
        private static void Column(List<csReciveMessagePoll> Rep, List<csAnswerPoll> lstpoll, XYDiagram2D xyDiagram, int ik, BarSideBySideSeries2D answerSeries)
        {
            answerSeries.ColorEach = true;
            int SodNum = Rep.Where(P => P.MessageText == lstpoll[ik - 1].AnswerRecive).ToList().Count;
            answerSeries.Points.Add(new SeriesPoint(lstpoll[ik - 1].Sinary, SodNum));
            answerSeries.LabelsVisibility = true;
            xyDiagram.Series.Add(answerSeries);
        }

        private string[] AllReciveMessage(List<csReciveMessagePoll> lstRep)
        {
            // FlagTrueRecive = -1 selects accepted replies, since Access stores Yes as -1. The
            // shared dd table is emptied first, so each call counts the replies once.
            db = new OleDbDataAdapter("select * from  ReciveMessagePoll WHERE idPoll=" + Poll.Id + " and FlagTrueRecive=-1", con);
            dd.Clear();
            db.Fill(dd, "ReciveMessagePoll");
            string[] Row = Poll.AnswerAndQues.Split(';');
            lstRep.Clear();



            // Columns are read by position: values 0 and 2 become int, value 4 a bool and value 5
            // a DateTime, so the table's column order must match this constructor.
            foreach (var item in dd.Tables["ReciveMessagePoll"].DefaultView)
            {
                lstRep.Add(new csReciveMessagePoll(Convert.ToInt32((item as DataRowView).Row.ItemArray[0]), (item as DataRowView).Row.ItemArray[1].ToString(), Convert.ToInt32((item as DataRowView).Row.ItemArray[2]), (item as DataRowView).Row.ItemArray[3].ToString(), Convert.ToBoolean((item as DataRowView).Row.ItemArray[4]), Convert.ToDateTime((item as DataRowView).Row.ItemArray[5])));
            }
            return Row;
        }

        /// <summary>
        /// Counts this poll's replies with FlagTrueRecive=0. It opens the shared connection only if
        /// it is closed, closes it afterwards, and returns 0 when no row is read.
        /// </summary>
        private int AllReciveMessage_Not_Apply()
        {
            int Count = 0;
            string commandStr = "select Count(1) from  ReciveMessagePoll WHERE idPoll=" + Poll.Id + " and FlagTrueRecive=0";
            OleDbCommand d_cmd = new OleDbCommand(commandStr, con);
            if (con.State == ConnectionState.Closed) con.Open();

            OleDbDataReader d_sdr = d_cmd.ExecuteReader();
            if (d_sdr.Read())
            {
                Count = int.Parse(d_sdr[0].ToString());
            }

            con.Close();

            return Count;
        }

        private void rdbPaei_Checked_1(object sender, RoutedEventArgs e)
        {
            List<csReciveMessagePoll> Rep = new List<csReciveMessagePoll>();
            List<csAnswerPoll> lstpoll = new List<csAnswerPoll>();
            string[] _row = AllReciveMessage(Rep);
            
            lstpoll.Clear();
            SelectAnswer(lstpoll, _row);
            XYDiagram2D xyDiagram = new XYDiagram2D();
            for (int ik = 1; ik <= lstpoll.Count; ik++)
            {
                BarSideBySideSeries2D answerSeries = new BarSideBySideSeries2D();
                Column(Rep, lstpoll, xyDiagram, ik, answerSeries);
            }

            ccPoll.Diagram = xyDiagram;


        }

        /// <summary>
        /// Shows the poll's received messages in a modal window titled with the poll name; the
        /// messages are loaded before ShowDialog blocks.
        /// </summary>
        private void BtnRacePollDetails_Click(object sender, RoutedEventArgs e)
        {
            Window win = new Window();
            ucReciveMessage Re = new ucReciveMessage();
            win.Content = Re;
            win.Title = Poll.PollName;
            Re.Load_Poll_messages(Poll.Id);
            win.ShowDialog();
        }
    }
}
