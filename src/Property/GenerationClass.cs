/*
 * Holds a generation code string and an integer version tag as constants.
 */
namespace SendMessageProject.Property
{
    internal class GenerationClass
    {
        public const string GenerationCode = "Code01";
		
		public const int AsBuiltVersionTag = 5;
    }
}
