// Stand-in for the ADODB COM library (Microsoft ActiveX Data Objects): the connection that
// ADOX.CatalogClass.Create opens, handed on to the COM connection object.
namespace ADODB
{
    public class Connection
    {
        readonly object com;

        internal Connection(object com) { this.com = com; }

        public void Close() { ((dynamic)com).Close(); }
    }
}
