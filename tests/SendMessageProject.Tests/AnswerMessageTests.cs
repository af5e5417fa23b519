/*
 * Builds a temporary data folder of accounts, contact mobiles and one product, then checks that a
 * received message is matched to its sender's account, that this match fills a template, and that
 * send results read as an error or a sent text. Each test takes its own folder from Customers and
 * disposes it, so no test sees another test's files. The customer returned by ExistingThePerson is
 * the only input PreparingMessage gets, so the lookup must run first.
 */
using SendMessageProject.Classes;
using Xunit;

namespace SendMessageProject.Tests
{
    public class AnswerMessageTests
    {
        /// <summary>
        /// Account 101001 has a contact mobile and a negative balance; 101002 has no contact
        /// record, but its Tell is a mobile. Contact 101009 points at no account, which the orphan
        /// case relies on. The one product has two Ted entries, 2 and 3.
        /// </summary>
        static AccountingData Customers()
        {
            return new AccountingData()
                .With("Persons",
                    "<Code>101001</Code><Name>مریم</Name><Tell>02188776655</Tell><Mab>-250</Mab><Gender>1</Gender>",
                    "<Code>101002</Code><Name>رضا</Name><Tell>09351112233</Tell><Mab>900</Mab><Gender>0</Gender>")
                .With("Phm",
                    "<Code>101001</Code><Mobile>09121234567</Mobile>",
                    "<Code>101009</Code><Mobile>09127654321</Mobile>")
                .With("Product",
                    "<Code>55</Code><Name>چای</Name><Mab>1200</Mab><Mab2>1300</Mab2><Mabfo><long>1400</long><long>1500</long></Mabfo><Ted><decimal>2</decimal><decimal>3</decimal></Ted>");
        }

        [Fact]
        public void ReceivedMessageIsAnsweredForTheCustomerWhoSentIt()
        {
            using (var data = Customers())
            {
                // Fields are split on '~' as tracking code, sender, date-time and text. The sender
                // +989121234567 matches 101001's contact mobile 09121234567 once +98 becomes 0.
                var received = new msgSMS("8842~+989121234567~1402051230~مانده");

                csReplaceMessage customer = csAnswerMessageSecretary.ExistingThePerson(received, data.Path);
                var answer = csCreateMessageFromFrame.PreparingMessage("[Type] [Name] کد [PersonCode] مانده [Remain] [P-Type]", customer);

                // The stored Mab of -250 comes out as 250 with the debtor word after it, so the
                // sign is expressed by the word and not by the number.
                Assert.Equal("خانم مریم کد 101001 مانده 250 بدهکار", answer.Message);
                Assert.Equal("09121234567", answer.Mobaile1);
            }
        }

        [Fact]
        public void CustomerIsLookedUpByContactMobileThenByAccountPhone()
        {
            using (var data = Customers())
            {
                // No contact record: the account whose Tell is the sender is taken.
                var byTell = csAnswerMessageSecretary.ExistingThePerson(new msgSMS("1~+989351112233~1402051230~x"), data.Path);
                Assert.Equal("رضا", byTell.CustomerName);
                // Mobile stays empty because the match came from the account's Tell and not from a
                // contact record.
                Assert.Equal("", byTell.Mobile);

                // A contact record whose account is missing gives no customer, without falling back.
                var orphan = csAnswerMessageSecretary.ExistingThePerson(new msgSMS("1~+989127654321~1402051230~x"), data.Path);
                Assert.Null(orphan.CustomerName);

                var stranger = csAnswerMessageSecretary.ExistingThePerson(new msgSMS("1~+989000000000~1402051230~x"), data.Path);
                Assert.Null(stranger.CustomerName);
            }
        }

        [Fact]
        public void ProductCodeInTheMessageFillsTheProductFields()
        {
            using (var data = Customers())
            {
                var customer = csAnswerMessageSecretary.ExistingThePerson(new msgSMS("1~+989121234567~1402051230~55"), data.Path);
                var answer = csCreateMessageFromFrame.PreparingMessage("[productName] [numbersProduct] [ExistProduct]", customer);

                Assert.Equal("چای", customer.ProductName);
                // The expected count of 5 equals the sum of the two Ted entries, 2 + 3.
                Assert.Equal("5", customer.ProductCount);
                Assert.Equal("چای 5 کالا در انبار موجود است", answer.Message);
            }
        }

        [Fact]
        public void SendAnswerIsAnErrorCodeOrATrackingCode()
        {
            // Small numbers map to error texts, and a long number, such as the 18-digit value
            // here, maps to the sent text.
            Assert.Equal("پیامک خالی است", csAnswerMessageSecretary.StateSendMessage("13"));
            Assert.Equal("شماره دریافت کننده معتبر نیست", csAnswerMessageSecretary.StateSendMessage("1"));
            Assert.Equal("پیام ارسال شد", csAnswerMessageSecretary.StateSendMessage("638690000000000000"));
        }
    }
}
