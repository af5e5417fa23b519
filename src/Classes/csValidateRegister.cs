using System;
using System.IO;

namespace SendMessageProject.Classes
{
    public static class csValidateRegister
    {
        /// <summary>
        /// Reads Data\Register.accdb (user&lt;password&lt;line&lt;serial&lt;installer name&lt;machine id) as
        /// the login does and asks the licence server. True only when Check_Me does not refuse
        /// ("-1357"); no register file is a refusal too.
        /// </summary>
        public static bool ValidateActive()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Register.accdb");
            if (!File.Exists(path))
                return false;
            string[] split = File.ReadAllText(path).Split('<');
            string checkMacId = new ir.fenvadex.SMS_Service().Check_Me(split[3].Trim(), split[5].Trim(), split[2].Trim());
            return checkMacId != "-1357";
        }
    }
}
