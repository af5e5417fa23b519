/*
 * Adds two IP address constants to the partial ConnectionInformation class.
 */
namespace SendMessageProject.Property
{
    internal partial class ConnectionInformation
    {
        public const string LocalIP = "10.10.0.3";

        public const string CentralIP = "192.168.0.3";
    }

}
