using System;

namespace SendMessageProject.Classes
{
    /// <summary>
    /// One received message in the JSON answer of the 1000-line receive call (api/myreceivesms1000).
    /// </summary>
    public class Receive1000
    {
        public long ID { get; set; }
        public string FromNumber { get; set; }
        public DateTime setDate { get; set; }
        public string Body { get; set; }
    }
}
