/*
 * Checks PreparingMessage on a hand-built customer: bracketed placeholders in the template are
 * replaced by customer fields, and phone fields are copied out with their non-digits removed.
 * Customer gives a fixed record with Jens 2, and only the balance varies between calls.
 */
using System;
using SendMessageProject.Classes;
using Xunit;

namespace SendMessageProject.Tests
{
    public class TemplateTests
    {
        static csReplaceMessage Customer(string mab)
        {
            return new csReplaceMessage { CustomerName = "علی", Code = "101001", Mab = mab, Jens = 2, Mobile = "0912-123 4567", Tell = "", Tell2 = "021 8877" };
        }

        [Fact]
        public void BalanceSignChoosesDebtorCreditorOrSettled()
        {
            // The sign of Mab picks the word: -250 gives debtor, 250 creditor and empty settled.
            // The amount is shown without its sign, and an empty balance leaves [Remain] blank,
            // hence the leading space.
            var debtor = csCreateMessageFromFrame.PreparingMessage("[Type] [Name] [Remain] [P-Type]", Customer("-250"));
            var creditor = csCreateMessageFromFrame.PreparingMessage("[Remain] [P-Type]", Customer("250"));
            var settled = csCreateMessageFromFrame.PreparingMessage("[Remain] [P-Type]", Customer(""));

            Assert.Equal("شرکت علی 250 بدهکار", debtor.Message);
            Assert.Equal("بدهکار", debtor.Vaziat);
            Assert.Equal("250 بستانکار", creditor.Message);
            Assert.Equal(" تسویه", settled.Message);
        }

        [Fact]
        public void NumbersKeepOnlyTheirDigits()
        {
            // The mobile 0912-123 4567 loses its dash and space to give 09121234567. Empty Tell
            // gives an empty Mobile2, and Tell2 "021 8877" becomes 0218877.
            var ready = csCreateMessageFromFrame.PreparingMessage("x", Customer("0"));

            Assert.Equal("09121234567", ready.Mobaile1);
            Assert.Equal("", ready.Mobile2);
            Assert.Equal("0218877", ready.Tellephone);

            var noPhones = Customer("0");
            // Null phones must come out as empty strings, not null, and must not stop the template
            // from being filled.
            noPhones.Tell = null;
            noPhones.Tell2 = null;
            var filled = csCreateMessageFromFrame.PreparingMessage("[Name]", noPhones);
            Assert.Equal("علی", filled.Message);
            Assert.Equal("", filled.Mobile2);
        }

        [Fact]
        public void WarrantyCountsDaysLeftOrPastAYearAfterTheInvoice()
        {
            var item = Customer("0");
            // The warranty runs 366 days from FactorDate: 100 days ago leaves 266 days, 400 days
            // ago is 34 days past, and no date gives empty text.
            item.FactorDate = DateTime.Now.Date.AddDays(-100);
            Assert.Equal("266 روز باقی مانده", csCreateMessageFromFrame.PreparingMessage("[Garanti]", item).Message);

            item.FactorDate = DateTime.Now.Date.AddDays(-400);
            Assert.Equal("34 روز گذشته", csCreateMessageFromFrame.PreparingMessage("[Garanti]", item).Message);

            item.FactorDate = null;
            Assert.Equal("", csCreateMessageFromFrame.PreparingMessage("[Garanti]", item).Message);
        }

        [Fact]
        public void ShortChequeDateGetsItsCentury()
        {
            var item = Customer("0");
            // A three-digit year of 003 gets 1300 added, giving 1303.
            item.DateSar = "003/05/17";
            item.CheckNumber = "778";

            Assert.Equal("1303/05/17 778", csCreateMessageFromFrame.PreparingMessage("[ChkDate] [ChkNumber]", item).Message);
        }

        [Fact]
        public void StockOfZeroOrNoneIsOutOfStock()
        {
            var item = Customer("0");
            // A count of zero and a missing count both give the out-of-stock text.
            item.ProductCount = "0";
            Assert.Equal("کالا در انبار وجود ندارد", csCreateMessageFromFrame.PreparingMessage("[ExistProduct]", item).Message);

            item.ProductCount = null;
            Assert.Equal("کالا در انبار وجود ندارد", csCreateMessageFromFrame.PreparingMessage("[ExistProduct]", item).Message);
        }
    }
}
