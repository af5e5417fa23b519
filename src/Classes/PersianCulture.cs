using System;
using System.Globalization;
using System.Reflection;

namespace SendMessageProject.Classes
{
    /// <summary>
    /// fa-IR culture whose dates are written and read in the Persian calendar.
    /// </summary>
    public class PersianCulture : CultureInfo
    {
        public PersianCulture()
            : base("fa-IR")
        {
            var calendar = new PersianCalendar();
            if (Array.Exists(OptionalCalendars, c => c is PersianCalendar))
                DateTimeFormat.Calendar = calendar;
            else
                // A runtime whose fa-IR data lacks the Persian calendar refuses the setter.
                typeof(DateTimeFormatInfo).GetField("calendar", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(DateTimeFormat, calendar);
        }
    }
}
