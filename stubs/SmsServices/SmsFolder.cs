// Stand-in for the SMS providers' servers behind the SOAP web services (SendMessageProject.ir.*):
// what is sent and received is kept in plain UTF-8 files in one folder, the app setting "SmsFolder"
// or else the "Sms" folder beside the program.
//   outbox.txt: one accepted message a line, "code~line~to~yyyy-MM-dd HH:mm~text" (send time; line breaks of text as \n).
//   inbox.txt:  one received message a line, "code~sender~timestamp~text" as the providers answer it.
//   owners.txt: one registered line a line, "line~mobile of its owner".
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SendMessageProject.ir
{
    internal static class SmsFolder
    {
        static readonly object Gate = new object();

        static string Dir
        {
            get
            {
                string dir = ConfigurationManager.AppSettings["SmsFolder"];
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sms");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        // Checks the message as a provider does and keeps it in the outbox: an empty text answers
        // "13", a number that is not a mobile number "1", else a new tracking code.
        public static string Send(string line, string to, string text, int delayMinutes)
        {
            if (string.IsNullOrWhiteSpace(text))
                return "13";
            if (to == null || !Regex.IsMatch(to.Trim(), @"^(\+98|0098|98|0)?9\d{9}$"))
                return "1";
            lock (Gate)
            {
                string code = DateTime.Now.Ticks.ToString();
                string when = DateTime.Now.AddMinutes(delayMinutes).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
                File.AppendAllText(Path.Combine(Dir, "outbox.txt"),
                    code + "~" + line + "~" + to.Trim() + "~" + when + "~" + text.Replace("\r", "").Replace("\n", "\\n") + Environment.NewLine, Encoding.UTF8);
                return code;
            }
        }

        static string[] NonEmptyLines(string path)
        {
            return File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8).Where(l => l.Trim() != "").ToArray() : new string[0];
        }

        public static string InboxCount()
        {
            lock (Gate)
                return NonEmptyLines(Path.Combine(Dir, "inbox.txt")).Length.ToString();
        }

        // The owner's mobile of a line as owners.txt lists it; "" for a line not listed.
        public static string Owner(string line)
        {
            lock (Gate)
                return NonEmptyLines(Path.Combine(Dir, "owners.txt")).Select(l => l.Split('~'))
                    .Where(f => f.Length > 1 && f[0].Trim() == (line ?? "").Trim()).Select(f => f[1].Trim()).FirstOrDefault() ?? "";
        }

        // Takes the first waiting message out of the inbox; "" when none waits.
        public static string TakeFirst()
        {
            lock (Gate)
            {
                string path = Path.Combine(Dir, "inbox.txt");
                string[] lines = NonEmptyLines(path);
                if (lines.Length == 0)
                    return "";
                File.WriteAllLines(path, lines.Skip(1), Encoding.UTF8);
                return lines[0];
            }
        }
    }
}
