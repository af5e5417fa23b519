namespace SendMessageProject.Classes
{
    public class csReportUser
    {
        public int id { set; get; }
        public string UserName { set; get; }
        public string Tell { set; get; }
        public string Pass { set; get; }

        /// <summary>
        /// From a Config row: id, FullName, Tell, Value (the password).
        /// </summary>
        public csReportUser(int _id, string _UserName, string _Tell, string _Pass)
        {
            id = _id; UserName = _UserName; Tell = _Tell; Pass = _Pass;
        }
    }
}
