/*
 * Carries one secretary-sent message for a tickable list; the constructor copies all nine
 * arguments unchanged.
 */
using System;

namespace SendMessageProject.Classes
{
    public class csSendSecretaryMessage
    {
        public bool Active { set; get; }
        public int id { set; get; }
        public string MessageText { set; get; }
        /// <summary>
        /// Plain DateTime although the source column is nullable, so the caller has to replace a
        /// null date.
        /// </summary>
        public DateTime DateSend { set; get; }
        public string ReciveNumber { set; get; }
        public string ReciveName { set; get; }
        public string SecretaryName { set; get; }
        public string CodePaygiri { set; get; }
        /// <summary>
        /// The row's State column has no property here, so it is not carried along.
        /// </summary>
        public bool Flag { set; get; }

        /// <summary>
        /// Active is the row's tick in the list; the rest come from a SecretarySendMessage row.
        /// </summary>
        public csSendSecretaryMessage(bool _Active, int _id, string _MessageText, DateTime _DateSend, string _ReciveNumber, string _ReciveName, string _SecretaryName, string _CodePaygiri, bool _Flag)
        {
            Active = _Active; id = _id; MessageText = _MessageText; DateSend = _DateSend; ReciveNumber = _ReciveNumber;
            ReciveName = _ReciveName; SecretaryName = _SecretaryName; CodePaygiri = _CodePaygiri; Flag = _Flag;
        }
    }
}
