namespace SendMessageProject.Classes
{
    public class csBandAdmin
    {
        public string BankId { get; set; }
        public string BankName { get; set; }
        public bool Active { get; set; }

        /// <summary>
        /// Id comes before name, and both are strings, so swapping them still compiles.
        /// </summary>
        public csBandAdmin(string _BankId, string _BankName,bool _Active)
        {
            BankId = _BankId;
            BankName = _BankName;
            Active = _Active;
        }


    }
}
