/*
 * Empty class with only a parameterless constructor and no state.
 */
namespace SendMessageProject.Classes
{
    public class csExeption
    {
        public csExeption()
        {

        }
    }
}
