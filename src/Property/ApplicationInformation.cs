/*
 * Holds application constants; the send windows read TestMode to choose the staging or the
 * production message API.
 */
namespace SendMessageProject.Property
{
    # region Support

    internal class ApplicationInformation
    {
        public const string ApplCode = "A12";

        public const string ApplName = "سرویس پیام رسان";

        public const bool TestMode = false;
    }

    #endregion
}
