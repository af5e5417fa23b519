/*
 * Holds a message with row, title, text, dateset and id; the constructor copies each argument
 * unchanged, in that order.
 */
using System;

namespace SendMessageProject.Classes
{
    public class csMessage
    {
        public int row { set; get; }
        public string title { set; get; }
        public string message { set; get; }
        public DateTime dateset { set; get; }
        public int id { set; get; }
        public csMessage(int _row, string _title, string _message, DateTime _dateset, int _id)
        {
            row = _row;
            title = _title;
            message = _message;
            dateset = _dateset;
            id = _id;
        }
    }
}
