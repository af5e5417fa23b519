namespace SendMessageProject.Common.RestAPIs.Contracts
{
    /// <summary>
    /// JSON body of the message API's SendMessageEnglish call (winSendEnglishMessageToAsatid).
    /// </summary>
    public class SendMessageEnglish_Contract
    {
        public SendMessageEnglish_Contract(string messageText)
        {
            MessageText = messageText;
        }

        public string MessageText { get; set; }
    }
}
