/*
 * Holds one received message tied to a secretary: MessageText, SecretaryName, ReciveNumber,
 * DateRecive, an active flag and id. The constructor copies each argument as given, with _Id going
 * to id.
 */
using System;

namespace SendMessageProject.Classes
{
    public class csReciveMessageAdminSecretary
    {
        public string MessageText { get; set; }
        public string SecretaryName { get; set; }
        public string ReciveNumber { get; set; }
        public DateTime DateRecive { get; set; }
        public bool Active { get; set; }
        public int id { get; set; }

        public csReciveMessageAdminSecretary(string _MessageText,string _SecretaryName,string _ReciveNumber,DateTime _DateRecive,bool _Active,int _Id)
        {
            MessageText = _MessageText;
            SecretaryName = _SecretaryName;
            ReciveNumber = _ReciveNumber;
            DateRecive = _DateRecive;
            Active = _Active;
            id=_Id;
        }
    }
}
