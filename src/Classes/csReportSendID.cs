/*
 * Carries one sent message for the send report; the constructor copies its six arguments
 * unchanged.
 */
using System;

namespace SendMessageProject.Classes
{
    public class csReportSendID
    {
        public bool Resault { set; get; }
        public string CodeId { set; get; }
        public string Name { set; get; }
        public string MessageText { set; get; }
        public string ReciveNumber { set; get; }
        /// <summary>
        /// Plain DateTime although AllMesageSend.DateSend is nullable, so a row without a send date
        /// needs a value from the caller.
        /// </summary>
        public DateTime DateSend { set; get; }

        /// <summary>
        /// From an AllMesageSend row: Resault, CodeId, ReciveName, MessageText, ReciveNumber,
        /// DateSend.
        /// </summary>
        public csReportSendID(bool _Resault, string _CodeId, string _Name, string _MessageText, string _ReciveNumber, DateTime _DateSend)
        {
            Resault = _Resault; CodeId = _CodeId; Name = _Name; MessageText = _MessageText; ReciveNumber = _ReciveNumber; DateSend = _DateSend;
        }
    }
}
