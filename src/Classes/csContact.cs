/*
 * Holds one contact with id, row and group fields, a name, website, e-mail, two mobiles, tell,
 * fax, birth date, postal code and address, plus account type, region and creation-step fields.
 * Objects are built either from sixteen arguments or empty for property-by-property filling.
 */
using System;

namespace SendMessageProject.Classes
{
    public class csContact
    {
        public bool Active { set; get; }
        public int id { set; get; }
        public int row { set; get; }
        public int groupid { set; get; }
        public string AccountType { set; get; }
        public int AccountTypeId { set; get; }
        public string Mob3 { set; get; }
        public int RegionId { set; get; }
        public string RegionName { set; get; }
        public string StepCreate { set; get; }
        public int StepCreateId { set; get; }

        public string GroupName { set; get; }
        public string fullname { set; get; }
        public int mahiat { set; get; }
        public string website { set; get; }
        public string email { set; get; }
        public string mob1 { set; get; }
        public string mob2 { set; get; }
        public string tell { set; get; }
        public string fax { set; get; }
        public DateTime birthdate { set; get; }
        public string postalcode { get; set; }
        public string address { get; set; }
        public DateTime DateSet { set; get; }


        /// <summary>
        /// This constructor sets only the sixteen passed fields: AccountType, AccountTypeId, Mob3,
        /// RegionId, RegionName, StepCreate, StepCreateId and DateSet keep their defaults, null for
        /// strings, 0 for ints and DateTime.MinValue for DateSet.
        /// </summary>
        public csContact
            (bool _Active, int _id, int _row, int _groupid, string _GroupName, string _fullname, int _mahiat, string _website, string _email, string _mob1, string _mob2, string _tell, string _fax, DateTime _birthdate
            , string _postalcode, string _address)
        {

            Active = _Active;
            id = _id;
            row = _row;
            groupid = _groupid;
            GroupName = _GroupName;
            fullname = _fullname;
            mahiat = _mahiat;
            website = _website;
            email = _email;
            mob1 = _mob1;
            mob2 = _mob2;
            tell = _tell;
            fax = _fax;
            birthdate = _birthdate;
            postalcode = _postalcode;
            address = _address;
        }

        /// <summary>
        /// Leaves every field at its default, including DateTime.MinValue for both dates.
        /// </summary>
        public csContact()
        {
        }
       
    }
}
