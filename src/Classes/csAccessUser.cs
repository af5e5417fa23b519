/*
 * Holds a named content item with an active flag, set through the constructor and publicly
 * settable afterwards.
 */
namespace SendMessageProject.Classes
{
    public class csAccessUser
    {
        public string Name { get; set; }
        public string Content { get; set; }
        public bool Active { get; set; }

        public csAccessUser(string _name, string _Content, bool _Active)
        {
            Name = _name;
            Content = _Content;
            Active = _Active;
        }
    }
}
