/*
 * Base URLs for the message API; each send request appends its endpoint name to one of them.
 */
namespace SendMessageProject.Property
{
    internal partial class ConnectionInformation
    {
        public const string Prod_RestAPIURL = "https://messaging-service.example/api/message/";

        public const string Stage_RestAPIURL = "http://localhost:24700/api/message/";
    }
}
