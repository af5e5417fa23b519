/*
 * Holds a BankId, BankName and Active flag; the constructor copies each argument unchanged, with
 * no checks.
 */
namespace SendMessageProject.Classes
{
    public class csBandAdmin
    {
        public string BankId { get; set; }
        public string BankName { get; set; }
        public bool Active { get; set; }

        public csBandAdmin(string _BankId, string _BankName,bool _Active)
        {
            BankId = _BankId;
            BankName = _BankName;
            Active = _Active;
        }


    }
}
