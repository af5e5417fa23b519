using System;
using Asan;


namespace SendMessageProject.Classes
{
    public class csLoadGroupAsan
    {
        public int id { set; get; }
        public int row { set; get; }
        public string groupName { set; get; }
        public string path { set; get; }
        public DateTime dateset { set; get; }
        public int personNum { set; get; }
        public string Refer { set; get; }
        /// <summary>
        /// Copies the seven values as given. dateset comes before personNum, and Refer, a string,
        /// is last.
        /// </summary>
        public csLoadGroupAsan(int _id, int _row,string _groupname,string _path
            ,DateTime _dateset,int _personnum,string _Refer)
        {
            id = _id;
            row = _row;
            groupName = _groupname;
            path = _path;
            dateset = _dateset;
            personNum = _personnum;
            Refer = _Refer;
        }
    }
}
