/*
 * Holds one person's contact row as strings: code, name, tell, parent code, mobile and tell2.
 * Empty or non-numeric values pass through unchanged.
 */
namespace SendMessageProject.Classes
{
    public class csAsanPersonGroup
    {
        public string code
        {
            get;
            set;
        }
        public string name
        {
            get;
            set;
        }
        public string tell
        {
            get;
            set;
        }
        public string parent
        {
            get;
            set;
        }
        public string mobile
        {
            get;
            set;
        }
        public string tell2 
        {
            get;
            set;
        }

        /// <summary>
        /// Arguments are taken in the order code, name, tell, parent, mobile, tell2, so callers
        /// must pass parent before mobile.
        /// </summary>
        public csAsanPersonGroup(string _code, string _name, string _tell, string _parent, string _mobile, string _tell2) 
        {
            code = _code;
            name = _name;
            tell = _tell;
            parent = _parent;             
            mobile = _mobile;
            tell2 = _tell2;             
        }
    }
}
