/*
 * Holds one message-send record (recipient, text, send outcome, contact numbers and birth-date
 * options) as settable properties. PayGiri, ReciveNumber, SendResult and Description store into
 * private fields and raise PropertyChanged on every set, so a bound view refreshes when they
 * change. All other properties are plain auto-properties and raise no notification. Either
 * constructor can create an instance, with every value supplied or none.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;

namespace SendMessageProject.Classes
{
    public class csSendMessageWizard : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the four notifying properties; they are read and written only through
        /// those properties.
        /// </summary>
        private string CP;
        private string RN;
        private bool SR;
        private string D;

        public int id { get; set; }
        public int Row { get; set; }
        public string Message { get; set; }
        public string PayGiri
        {
            get
            {
                return CP;
            }
            set
            {
                CP = value;
                // The string passed must match the property name exactly, or a binding listening
                // for "PayGiri" will not refresh; the event fires even when the new value equals
                // the old one.
                onPropertyChanged(this, "PayGiri");
            }
        }
        
        public string User { get; set; }
        public string ReciveName { get; set; }
        public string ReciveNumber
        {
            get
            {
                return RN;
            }
            set
            {
                RN = value;
                onPropertyChanged(this, "ReciveNumber");
            }
        }
        public DateTime DateSend { get; set; }
        public bool SendResult
        {
            get
            {
                return SR;
            }
            set
            {
                SR = value;
                onPropertyChanged(this, "SendResult");
            }
        }
        public string Description
        {
            get
            {
                return D;
            }
            set
            {
                D = value;
                onPropertyChanged(this, "Description");
            }
        }
        /// <summary>
        /// From here down, changing a property after binding will not update the view, because no
        /// PropertyChanged is raised.
        /// </summary>
        public bool Del { get; set; }
        public string Code { get; set; }
        public string Mob { get; set; }

        public string Mob1 { get; set; }
        public string Tell { get; set; }
        public string TimeSendDelay { get; set; }
        public bool Doc { get; set; }
        public string DateSare { get; set; }
        public bool SendWithBirthDate { get; set; }
        public string BirthDate { get; set; }
        public bool DayAndYesterDay { get; set; }
        public bool isSelect { get; set; }

        /// <summary>
        /// Arguments map by position, so callers must keep the order; _Time lands in TimeSendDelay.
        /// The notifying setters run here, but no handler can be attached yet, so no event is seen.
        /// </summary>
        public csSendMessageWizard(int _id, int _Row, string _Message, string _PayGiri, string _User, string _ReciveName, string _ReciveNumber, DateTime _DateSend, bool _SendResult, string _Description, bool _Del, string _Code, string _Mob,string _Mob1, string _Tell,string _Time,bool _Doc,string _DateSare,bool _SendWithBirthDate,string _BirthDate,bool _DayAndYesterDay)
        {
            id = _id;
            Row = _Row;
            Message = _Message;
            PayGiri = _PayGiri;
            User = _User;
            ReciveName = _ReciveName;
            ReciveNumber = _ReciveNumber;
            DateSend = _DateSend;
            SendResult = _SendResult;
            Description = _Description;
            Del = _Del;
            Code = _Code;
            Mob = _Mob;
            Mob1 = _Mob1;
            Tell = _Tell;
            TimeSendDelay = _Time;
            Doc = _Doc;
            DateSare =_DateSare;
            SendWithBirthDate = _SendWithBirthDate;
            BirthDate = _BirthDate;
            DayAndYesterDay = _DayAndYesterDay;
        }
        #region implement of INotifyPropertyChanged Interface

        public event PropertyChangedEventHandler PropertyChanged;
        private void onPropertyChanged(Object sender, String propertyName)
        {
            // Skipping the call when no handler is attached avoids invoking a null delegate.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(sender, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Leaves strings null, bools false, numbers 0 and DateSend at default(DateTime).
        /// </summary>
        public csSendMessageWizard()
        {
        }
    }
}
