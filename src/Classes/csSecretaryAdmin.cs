namespace SendMessageProject.Classes
{
    public class csSecretaryAdmin
    {
        public int id { set; get; }
        public string SecretaryName { set; get; }
        public bool Active { set; get; }
        public string Psw { set; get; }
        public string Path { set; get; }
        public string AdminTell { set; get; }
        public string BankId { set; get; }

        /// <summary>
        /// Callers pass the SecretaryAdmin columns in the order 0,1,2,4,6,5,3: id, Name, Active,
        /// Psw, AsanPath, AdminMob, BankId.
        /// </summary>
        public csSecretaryAdmin(int _id, string _SecretaryName, bool _Active, string _Psw, string _Path, string _AdminTell, string _BankId)
        {
            id = _id; SecretaryName = _SecretaryName; Active = _Active; Psw = _Psw; Path = _Path; AdminTell = _AdminTell; BankId = _BankId;
        }
    }
}
