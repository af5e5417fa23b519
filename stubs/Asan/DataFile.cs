// Stand-in for the accounting program's data library (namespace Asan): reads the records of one
// type from its XML file in the data folder the caller passes.
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Asan
{
    internal static class DataFile
    {
        /// <summary>
        /// Reads path + "T.xml" (root ArrayOfT, one T element per record, one child element per
        /// field). A missing file gives an empty list; a missing field keeps its default.
        /// </summary>
        internal static List<T> Read<T>(string path)
        {
            string file = (path + typeof(T).Name + ".xml").Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(file))
                return new List<T>();
            using (FileStream stream = File.OpenRead(file))
                return (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(stream);
        }
    }
}
