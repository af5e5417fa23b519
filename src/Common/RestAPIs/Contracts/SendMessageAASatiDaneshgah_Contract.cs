namespace SendMessageProject.Common.RestAPIs.Contracts
{
    /// <summary>
    /// JSON body of the message API's SendMessageAASatiDaneshgah call (winSendMessageToAAsatiDaneshgah).
    /// </summary>
    public class SendMessageAASatiDaneshgah_Contract
    {
        public SendMessageAASatiDaneshgah_Contract(string messageText)
        {
            MessageText = messageText;
        }

        public string MessageText { get; set; }
    }
}
