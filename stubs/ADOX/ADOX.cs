// Stand-in for the ADOX COM library (Microsoft ADO Ext. for DDL and Security): creates an Access
// database through Windows' own "ADOX.Catalog" COM object, where Windows has it.
using System;

namespace ADOX
{
    public interface Catalog
    {
        object Create(string ConnectString);
        object ActiveConnection { get; }
    }

    public class CatalogClass : Catalog
    {
        public object ActiveConnection { get; private set; }

        /// <summary>Creates the database the connection string names and keeps its open connection.</summary>
        public object Create(string ConnectString)
        {
            Type type = Environment.OSVersion.Platform == PlatformID.Win32NT ? Type.GetTypeFromProgID("ADOX.Catalog") : null;
            if (type == null)
                throw new InvalidOperationException("The Access catalogue component (ADOX.Catalog) is missing on this machine.");
            dynamic catalog = Activator.CreateInstance(type);
            catalog.Create(ConnectString);
            ActiveConnection = new ADODB.Connection(catalog.ActiveConnection);
            return ActiveConnection;
        }
    }
}
