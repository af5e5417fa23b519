using System;
using System.IO;

namespace SendMessageProject.Tests
{
    /// <summary>
    /// A throwaway accounting data folder: one XML file per record type, as the program reads it.
    /// </summary>
    public sealed class AccountingData : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public AccountingData()
        {
            Directory.CreateDirectory(Path);
        }

        public AccountingData With(string type, params string[] records)
        {
            File.WriteAllText(System.IO.Path.Combine(Path, type + ".xml"),
                "<ArrayOf" + type + ">" + string.Concat(Array.ConvertAll(records, r => "<" + type + ">" + r + "</" + type + ">")) + "</ArrayOf" + type + ">");
            return this;
        }

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }
}
