/*
 * Holds one group row: id, row, groupName, path, dateset, personNum and Refer. The constructor
 * copies its seven arguments in that order, with _groupname going to groupName and _personnum to
 * personNum.
 */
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
