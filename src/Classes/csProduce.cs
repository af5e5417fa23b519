/*
 * Produce always returns an empty string and reads no state.
 */
namespace SendMessageProject.Classes
{
    public class csProduce
    {
        public string Produce()
        {
            return "";
        }
    }
}
