/*
 * Checks how msgSMS splits a '~'-separated received message into tracking code, mobile, date, time
 * and text, and how PriceSMS splits its three fields. Date and time are also checked under en-US
 * to show that they do not follow the thread culture.
 */
using SendMessageProject.Classes;
using Xunit;

namespace SendMessageProject.Tests
{
    public class MessageTests
    {
        [Fact]
        public void ReceivedMessageIsSplitIntoItsFields()
        {
            var msg = new msgSMS("8842~+989121234567~1402051230~سلام");

            Assert.Equal("8842", msg.CodePeygiri);
            // The +98 prefix is replaced by a leading 0.
            Assert.Equal("09121234567", msg.Mobile);
            // The stamp 1402051230 is read two digits at a time: 14/02/05, then 12:30.
            Assert.Equal("14/02/05", msg.DateStr);
            Assert.Equal("12:30", msg.TimeStr);
            Assert.Equal("سلام", msg.MessagePsw);
        }

        [Fact]
        public void DateAndTimeAreKeptAsTwoDigitFieldsWhateverTheCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The culture is switched here and restored in finally, so other tests on this thread
            // keep their own culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                var msg = new msgSMS("7", "09121234567", new System.DateTime(2023, 4, 25, 9, 5, 0), "x");

                Assert.Equal("23/04/25", msg.DateStr);
                // dt keeps the two-digit year as the year itself, so 2023 gives year 23 and 1402
                // gives year 14.
                Assert.Equal(new System.DateTime(23, 4, 25, 9, 5, 0), msg.dt);
                Assert.Equal(new System.DateTime(14, 2, 5, 12, 30, 0), new msgSMS("8842~+989121234567~1402051230~x").dt);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MessageWithFewerThanFourFieldsIsRefused()
        {
            // Three fields are one too few, and the test expects an index error rather than a
            // default value.
            Assert.ThrowsAny<System.IndexOutOfRangeException>(() => new msgSMS("8842~+989121234567~1402051230"));
        }

        [Fact]
        public void PriceAnswerGivesEnglishPersianAndAmount()
        {
            var price = new PriceSMS("Credit~اعتبار~1500");

            Assert.Equal("Credit", price.English);
            Assert.Equal("اعتبار", price.Persian);
            Assert.Equal("1500", price.Amount);
        }
    }
}
