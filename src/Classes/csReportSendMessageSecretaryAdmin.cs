using System;

namespace SendMessageProject.Classes
{
    public class csReportSendMessageSecretaryAdmin
    {
        public int id { set; get; }
        public bool Flag { set; get; }
        public string MessageText { set; get; }
        public string CodePaygiri { set; get; }
        public string SecretaryName { set; get; }
        public string SenderNumber { set; get; }
        public DateTime DateSend { set; get; }
        public string State { set; get; }
        public bool Active { set; get; }

        /// <summary>
        /// From a SecretarySendMessageAdmin row; SenderNumber is its ReciveNumber (the admin's
        /// mobile) and Active is the row's tick in the list.
        /// </summary>
        public csReportSendMessageSecretaryAdmin(int _id, bool _Flag, string _MessageText, string _CodePaygiri, string _SecretaryName, string _SenderNumber, DateTime _DateSend, string _State, bool _Active)
        {
            id = _id; Flag = _Flag; MessageText = _MessageText; CodePaygiri = _CodePaygiri; SecretaryName = _SecretaryName;
            SenderNumber = _SenderNumber; DateSend = _DateSend; State = _State; Active = _Active;
        }
    }
}
