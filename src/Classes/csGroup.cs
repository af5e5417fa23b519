/*
 * Holds a group's id, row, name and optional GroupDetailNum, which stays null unless passed; the
 * empty constructor leaves all four at defaults.
 */
namespace SendMessageProject.Classes
{
    public class csGroup
    {
        public int id { set; get; }
        public int row { set; get; }
        public string groupname { set; get; }
        public int? GroupDetailNum { set; get; }
        public csGroup(int _id, int _row, string _groupname, int? _GroupDetailNum = null)
        {
            id=_id; row = _row; groupname = _groupname;
            GroupDetailNum = _GroupDetailNum;
        }
        public csGroup()
        { }

    }
}
