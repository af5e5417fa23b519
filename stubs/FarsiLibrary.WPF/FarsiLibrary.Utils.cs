// Stand-in for FarsiLibrary.Utils: its PersianCalendar, used as the calendar of new DateTime(...),
// is the framework's System.Globalization.PersianCalendar.
namespace FarsiLibrary.Utils
{
    public class PersianCalendar : System.Globalization.PersianCalendar
    {
    }
}
