using System.Management;

namespace SendMessageProject.Classes
{
    /// <summary>
    /// The machine id written into Data\Register.accdb and sent to the licence server: the
    /// processor id followed by the mainboard serial number.
    /// </summary>
    public class HardwareInfo
    {
        public string GetMachinId()
        {
            return Read("Win32_Processor", "ProcessorId") + Read("Win32_BaseBoard", "SerialNumber");
        }

        string Read(string table, string property)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + property + " FROM " + table))
            {
                foreach (ManagementObject mo in searcher.Get())
                    return (mo[property] ?? "").ToString().Trim();
            }
            return "";
        }
    }
}
