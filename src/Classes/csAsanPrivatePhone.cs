/*
 * Holds one record with a row number, an active flag and seven text fields: Name, Tell, Fax,
 * Adress, PostallCode, ActivityType and AccountNumber.
 */
namespace SendMessageProject.Classes
{
    public class csAsanPrivatePhone
    {
        public int Row { get; set; }
        public bool Active { get; set; }
        public string Name { get; set; }
        public string Tell { get; set; }
        public string Fax { get; set; }
        public string Adress { get; set; }
        public string PostallCode { get; set; }
        public string ActivityType { get; set; }
        public string AccountNumber { get; set; }

        /// <summary>
        /// The constructor copies every argument into the property of the same name with no checks,
        /// so a null string stays null.
        /// </summary>
        public csAsanPrivatePhone
            (int _Row,bool _Active, string _Name, string _Tell,
            string _Fax, string _Adress, string _PostallCode, string _ActivityType, string _AccountNumber)
        {

            Row = _Row;
            Active = _Active;
            Name = _Name;
            Tell = _Tell;
            Fax = _Fax;
            Adress = _Adress;
            PostallCode = _PostallCode;
            ActivityType = _ActivityType;
            AccountNumber = _AccountNumber;

        }
    }
}
