namespace SendMessageProject.Property
{
    # region Support

    internal class ApplicationInformation
    {
        public const string ApplCode = "A12";

        public const string ApplName = "سرویس پیام رسان";

        /// <summary>
        /// A const is copied into referencing code at build time, so changing it needs a rebuild.
        /// </summary>
        public const bool TestMode = false;
    }

    #endregion
}
