/*
 * Carries one group detail record: an id, a row number, a string code and the id of the group it
 * belongs to.
 */
namespace SendMessageProject.Classes
{
    public class csAsanGroupDetails

    {
        public int id
        {
            get;
            set;
        }
        public int row
        {
            get;
            set;
        }
        public string code
        {
            get;
            set;
        }
        public int groupid
        {
            get;
            set;
        }

        /// <summary>
        /// Copies each argument into the property of the same name and does no checking.
        /// </summary>
        public csAsanGroupDetails (int _id, int _row, string _code, int _groupid)
        {
            id = _id;
            row = _row;
            code = _code;
            groupid = _groupid;
        }




    }
}
