/*
 * Pairs a display name with a path string; the constructor sets both, and nothing here checks that
 * the path exists.
 */
namespace SendMessageProject.Classes
{
    public class csAsanPathGroup
    {

        public string Name
        {
            get;
            set;
        }
        public string Path
        {
            get;
            set;
        }


        public csAsanPathGroup(string _Name,string _Path) 
        {
            Name = _Name;
            Path = _Path;
        }
    }
}
