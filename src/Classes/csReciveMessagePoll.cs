/*
 * Holds one received reply: id, MessageText, an idPoll value, ReciveNumber, a FlagTrue flag and
 * DateRecive, each copied unchanged by the constructor in that order.
 */
using System;

namespace SendMessageProject.Classes
{
    public class csReciveMessagePoll
    {
         public int id { set; get; }
        public string MessageText { get; set; }
        public int idPoll { get; set; }
        public string ReciveNumber { get; set; }
        public bool FlagTrue { get; set; }
        public DateTime DateRecive { get; set; }
        public csReciveMessagePoll(int _id,string _MessageText,int _idPoll,string _ReciveNumber,bool _FlagTrue,DateTime _DateRecive)
        {
            id=_id;
            MessageText = _MessageText;
            idPoll = _idPoll;
            ReciveNumber = _ReciveNumber;
            FlagTrue = _FlagTrue;
            DateRecive = _DateRecive;
        }


    }
}
