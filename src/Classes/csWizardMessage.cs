/*
 * Holds one row of the send list as plain properties, set either all at once by the long
 * constructor or one by one after the parameterless one.
 */
namespace SendMessageProject.Classes
{
    /// <summary>
    /// One row of the send list (MainWindow.lstWizard): Tell, Mob and Mob2 are the numbers,
    /// Mab the balance shown with it, Vaziat its debtor/creditor label.
    /// </summary>
    public class csWizardMessage
    {
        public int Id { set; get; }
        public int Code { set; get; }
        public string Name { set; get; }
        public string Tell { set; get; }
        public string Mob { set; get; }
        public string Mob2 { set; get; }
        public string Mab { set; get; }
        public string Vaziat { set; get; }
        public string MessageText { set; get; }
        public int Row { set; get; }
        public bool Active { set; get; }
        /// <summary>
        /// BirthDate, SendTime, DayAndYesterDay, BirthDateBool, Doc and DateSar share names and
        /// types with csReplaceMessage properties, so they can be copied across without conversion.
        /// </summary>
        public string BirthDate { set; get; }
        public string SendTime { set; get; }
        public bool DayAndYesterDay { set; get; }
        public bool BirthDateBool { set; get; }
        public bool Doc { set; get; }
        public string DateSar { set; get; }

        /// <summary>
        /// Copies the 17 arguments in order with no checks; for example, a null _Mob leaves Mob
        /// null.
        /// </summary>
        public csWizardMessage(int _Id, int _Code, string _Name, string _Tell, string _Mob, string _Mob2, string _Mab, string _Vaziat, string _MessageText,
            int _Row, bool _Active, string _BirthDate, string _SendTime, bool _DayAndYesterDay, bool _BirthDateBool, bool _Doc, string _DateSar)
        {
            Id = _Id; Code = _Code; Name = _Name; Tell = _Tell; Mob = _Mob; Mob2 = _Mob2; Mab = _Mab; Vaziat = _Vaziat; MessageText = _MessageText;
            Row = _Row; Active = _Active; BirthDate = _BirthDate; SendTime = _SendTime; DayAndYesterDay = _DayAndYesterDay;
            BirthDateBool = _BirthDateBool; Doc = _Doc; DateSar = _DateSar;
        }

        /// <summary>
        /// Strings start null, ints 0 and bools false, Active included.
        /// </summary>
        public csWizardMessage()
        {
        }
    }
}
