/*
 * Checks that PersianCulture both formats and parses a date in the Persian calendar, using one
 * date shown both ways.
 */
using System;
using SendMessageProject.Classes;
using Xunit;

namespace SendMessageProject.Tests
{
    public class PersianCultureTests
    {
        [Fact]
        public void DatesAreWrittenAndReadInThePersianCalendar()
        {
            var culture = new PersianCulture();

            Assert.Equal("1402/02/05", new DateTime(2023, 4, 25).ToString("yyyy/MM/dd", culture));
            Assert.Equal(new DateTime(2023, 4, 25), DateTime.Parse("1402/02/05", culture));
        }
    }
}
