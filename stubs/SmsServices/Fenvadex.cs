// Stand-in for the fenvadex SOAP web service proxy (SendMessageProject.ir.fenvadex.SMS_Service):
// sends go to the outbox of SmsFolder, a line's owner is read from its owners.txt; Check_Me stands
// in for the licence server and always refuses.
namespace SendMessageProject.ir.fenvadex
{
    public class SMS_Service
    {
        public string Sms_Send(string line, string userName, string password, string text, string to)
        {
            return SmsFolder.Send(line, to, text, 0);
        }

        // Licence server: "-1357" is a refused activation.
        public string Check_Me(string serial, string machineId, string line)
        {
            return "-1357";
        }

        // The mobile number of the line's owner, "" for a line not listed.
        public string Sms_who_owner_line(string line)
        {
            return SmsFolder.Owner(line);
        }
    }
}
