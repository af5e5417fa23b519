/*
 * Holds a secretary entry with id, name, answermessage, an active flag and psw; the constructor
 * stores each argument unchanged.
 */
namespace SendMessageProject.Classes
{
    public class csecretary
    {
        public int id { set; get; }
        public string name { set; get; }
        public string answermessage { set; get; }
        public bool active { set; get; }
        public string psw { set; get; }
        public csecretary(int _id, string _name, string _answermessage, bool _active, string _psw)
        {
            id=_id; name = _name; answermessage = _answermessage; active = _active; 
            psw = _psw;
        }
    }
}
