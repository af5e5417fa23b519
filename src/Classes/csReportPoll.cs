/*
 * Carries one Poll row for display, filled in full by its single constructor.
 */
using System;

namespace SendMessageProject.Classes
{
    public class csReportPoll
    {
        public int Id { set; get; }
        public bool Active { set; get; }
        public string PollName { set; get; }
        /// <summary>
        /// Takes the table's QuestionAndAnswer column; the names differ.
        /// </summary>
        public string AnswerAndQues { set; get; }
        /// <summary>
        /// ExpireDate and DateSet are plain DateTime while the Poll columns are nullable, so the
        /// caller must supply a value for a null cell before constructing.
        /// </summary>
        public DateTime ExpireDate { set; get; }
        public bool MultiAnswerFromOne { set; get; }
        public bool ConfirmSendTrue { set; get; }
        public string ConfirmTexture { set; get; }
        /// <summary>
        /// Takes the table's SenderForFalse column.
        /// </summary>
        public bool SendForFalse { set; get; }
        public string FalseSmsTexture { set; get; }
        public DateTime DateSet { set; get; }

        /// <summary>
        /// The arguments follow the Poll table's columns.
        /// </summary>
        public csReportPoll(int _Id, bool _Active, string _PollName, string _AnswerAndQues, DateTime _ExpireDate, bool _MultiAnswerFromOne,
            bool _ConfirmSendTrue, string _ConfirmTexture, bool _SendForFalse, string _FalseSmsTexture, DateTime _DateSet)
        {
            Id = _Id; Active = _Active; PollName = _PollName; AnswerAndQues = _AnswerAndQues; ExpireDate = _ExpireDate;
            MultiAnswerFromOne = _MultiAnswerFromOne; ConfirmSendTrue = _ConfirmSendTrue; ConfirmTexture = _ConfirmTexture;
            SendForFalse = _SendForFalse; FalseSmsTexture = _FalseSmsTexture; DateSet = _DateSet;
        }
    }
}
