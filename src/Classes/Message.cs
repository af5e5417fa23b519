/*
 * Builds SMS records from separate values or from one tilde-separated string, keeping the date and
 * time as text, and parses tilde-separated price entries.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace SendMessageProject.Classes
{
    public class msgSMS
    {
        public string CodePeygiri { get; set; }
        public string Mobile { get; set; }
        public string DateStr { get; set; }
        public DateTime dt
        {
            get
            {
                // Reads fixed positions, so DateStr must be "yy/MM/dd" and TimeStr must be
                // "HH:mm", or parsing throws.
                return new DateTime(int.Parse(DateStr.Substring(0, 2)), int.Parse(DateStr.Substring(3, 2)), int.Parse(DateStr.Substring(6, 2)), int.Parse(TimeStr.Substring(0, 2)), int.Parse(TimeStr.Substring(3, 2)), 0);
            }
        }
        public string TimeStr { get; set; }
        public string MessagePsw { get; set; }

        public string AnswerMessage { get; set; }
        public msgSMS(string codepeygiri, string sendernumber, DateTime receiveTime, string msg)
        {
            this.CodePeygiri = codepeygiri;
            Mobile = sendernumber;
            // These are the same layouts that dt reads back.
            this.DateStr = receiveTime.ToString("yy/MM/dd");
            TimeStr = receiveTime.ToString("HH:mm");
            MessagePsw = msg;
        }
        public msgSMS(string msg)
        {
            string tm;
            // Needs at least four fields: code, sender number, timestamp digits and message; fewer
            // fields throw.
            var bb = msg.Split('~');
       
            CodePeygiri = bb[0] != "" ? bb[0] : "";
            // Drops the first three characters and prefixes "0".
            Mobile = bb[1] != "" ? "0" + bb[1].Substring(3) : "";
            tm = bb[2] != "" ? bb[2] : "";
            // Inserting at 4 before 2 keeps the second index valid, e.g. "240315" becomes
            // "24/03/15".
            DateStr = tm != "" ? tm.Substring(0, 6).Insert(4, "/").Insert(2, "/") : "";
            // The remaining digits become the time, e.g. "0930" gives "09:30".
            TimeStr = tm != "" ? tm.Substring(6).Insert(2, ":") : "";
            MessagePsw = bb[3] != "" ? bb[3] : "";
        }

    }

    public class PriceSMS
    {
        public string Persian { get; set; }
        public string English { get; set; }
        public string Amount { get; set; }

        public PriceSMS(string PriceSMSArray)
        {
            // Field 0 is English, 1 is Persian and 2 is the amount; fewer than three fields throw.
            string[] arr = PriceSMSArray.Split('~');
            this.Persian = arr[1];
            this.English = arr[0];
            this.Amount = arr[2];
        }
    }

}
