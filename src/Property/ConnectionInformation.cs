namespace SendMessageProject.Property
{
    /// <summary>
    /// Fixed addresses; constants are compiled into any code that reads them.
    /// </summary>
    internal partial class ConnectionInformation
    {
        public const string LocalIP = "10.10.0.3";

        public const string CentralIP = "192.168.0.3";
    }

}
