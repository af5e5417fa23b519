/*
 * Holds one received message: an active flag, a row number, the sender's number and name, the
 * receive date, the text and an id.
 */
using System;

namespace SendMessageProject.Classes
{
    public class csReciveMessage
    {
        
        public bool Active { get; set; }
        public int Row { get; set; }
        public string SenderNumber { get; set; }
        public string SenderName { get; set; }
        public DateTime DateRecive { get; set; }
        public string Message { get; set; }
        public int id { get; set; }
        /// <summary>
        /// The constructor copies each argument unchanged, so DateRecive keeps any time part that
        /// is passed.
        /// </summary>
        public csReciveMessage(bool _Active,int _Row, string _SenderNumber, string _SenderName, DateTime _DateRecive, string _Message,int _id)
        {
            Active = _Active;
            Row = _Row;
            SenderNumber = _SenderNumber;
            SenderName = _SenderName;
            DateRecive = _DateRecive;
            Message = _Message;
            id=_id;
        }
    }
}
