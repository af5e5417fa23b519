// Stand-in for the asan7 SOAP web service proxy (SendMessageProject.ir.asan7.SMS_Service):
// sends go to the outbox of SmsFolder, a delayed one with its send time put off by the minutes given.
namespace SendMessageProject.ir.asan7
{
    public class SMS_Service
    {
        public string Sms_Send(string line, string userName, string password, string text, string to)
        {
            return SmsFolder.Send(line, to, text, 0);
        }

        public string Sms_Send_with_Delay(string line, string userName, string password, string text, string to, int minutes, string extra)
        {
            return SmsFolder.Send(line, to, text, minutes);
        }
    }
}
