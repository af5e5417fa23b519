/*
 * Holds one poll answer that was received, together with its Sinary text; the constructor sets
 * both, and both stay writable afterwards.
 */
namespace SendMessageProject.Classes
{
    public class csAnswerPoll
    {
        public string AnswerRecive
        {
            get;
            set;
        }
        public string Sinary
        {
            get;
            set;
        }
        public csAnswerPoll(string _AnswerRecive, string _Sinary) 
        {
            AnswerRecive = _AnswerRecive;
            Sinary = _Sinary;
        }

    }
}
