namespace SendMessageProject.Property
{
    internal class GenerationClass
    {
        public const string GenerationCode = "Code01";
		
		/// <summary>
		/// An int const, copied into referencing code at build time.
		/// </summary>
		public const int AsBuiltVersionTag = 5;
    }
}
