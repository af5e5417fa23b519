namespace SendMessageProject.Classes
{
    public class csGroup
    {
        public int id { set; get; }
        public int row { set; get; }
        public string groupname { set; get; }
        /// <summary>
        /// GroupDetailNum may be null. The parameterless constructor leaves it null and the ints at
        /// 0.
        /// </summary>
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
