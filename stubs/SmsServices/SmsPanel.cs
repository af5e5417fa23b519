// Stand-in for the smspanel SOAP web service proxies (SendMessageProject.ir.smspanel.ws.SMSWebServerService
// and SendMessageProject.ir.smspanel.webservice.SMSServer_charge): sends go to the outbox of SmsFolder;
// the credit queries are billing and answer no credit.
namespace SendMessageProject.ir.smspanel.ws
{
    public class SMSWebServerService
    {
        public string SendSMS(string userName, string password, string to, string text, string line)
        {
            return SmsFolder.Send(line, to, text, 0);
        }

        public string CREDIT_LINESMS(string userName, string password, string line)
        {
            return "0";
        }
    }
}

namespace SendMessageProject.ir.smspanel.webservice
{
    public class SMSServer_charge
    {
        public string PRICE_ONSMS(string userName, string password, string line)
        {
            return "0";
        }
    }
}
