// Stand-in for the gartevel7 SOAP web service proxy (SendMessageProject.ir.gartevel7.SMS_Service):
// received messages come from the inbox of SmsFolder; the price query is billing and answers no credit.
namespace SendMessageProject.ir.gartevel7
{
    public class SMS_Service
    {
        // "1": how many messages wait; "2": the first waiting message, taken out, as "code~sender~timestamp~text".
        public string SMS_Get(string userName, string password, string mode)
        {
            if (mode == "1")
                return SmsFolder.InboxCount();
            if (mode == "2")
                return SmsFolder.TakeFirst();
            return "";
        }

        // "english price~persian price~credit": no credit.
        public string SMS_Price_ONSMS(string userName, string password, string line)
        {
            return "0~0~0";
        }
    }
}
