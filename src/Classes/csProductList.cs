/*
 * Holds a product's name, code and active flag; the constructor takes name before code, and each
 * maps to its matching property.
 */
namespace SendMessageProject.Classes
{
    public class csProductList
    {
        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public bool Active { get; set; }

        public csProductList(string _ProductName, string _ProductCode,bool _Active)
        {
            ProductCode = _ProductCode;
            ProductName = _ProductName;
            Active = _Active;
        }
    }
}
