/*
 * Holds one customer's values as plain settable properties, with no logic or checks. A caller
 * fills it either with the long constructor, which sets 29 of the 33 properties, or with the
 * parameterless one followed by property assignments. Whatever is passed is what the message is
 * filled with.
 */
using System;

namespace SendMessageProject.Classes
{
    /// <summary>
    /// One customer's details for filling a message template (csCreateMessageFromFrame). The
    /// fourth constructor argument is the customer's balance (Mab), read by [Remain].
    /// </summary>
    public class csReplaceMessage
    {
        public string CustomerName { set; get; }
        public string Code { set; get; }
        public string Tell { set; get; }
        public string Mab { set; get; }
        public int Jens { set; get; }
        public string Mobile { set; get; }
        public string Tell2 { set; get; }
        public string BankBranch { set; get; }
        public string DateSar { set; get; }
        public string CheckNumber { set; get; }
        /// <summary>
        /// Amounts, counts and prices are strings, so they reach the message exactly as the caller
        /// formatted them; nothing here parses or rounds them.
        /// </summary>
        public string CheckAmount { set; get; }
        public string AccountNumber { set; get; }
        public string FaxNumber { set; get; }
        public string NationalCode { set; get; }
        public string Email { set; get; }
        public string PostallCode { set; get; }
        public string SecretaryProuduct { set; get; }
        public string ProductName { set; get; }
        public string ProductPrice { set; get; }
        public string ProductPriceOne { set; get; }
        public string ProductPriceTwo { set; get; }
        public string ProductCount { set; get; }
        public string ProductVojode { set; get; }
        /// <summary>
        /// BirthDate is text and BirthDateBool is a separate flag; nothing in this class keeps the
        /// two consistent.
        /// </summary>
        public string BirthDate { set; get; }
        public bool BirthDateBool { set; get; }
        public string SendTime { set; get; }
        public bool DayAndYesterDay { set; get; }
        /// <summary>
        /// Nullable, so a customer without this date is carried as null, and code that formats it
        /// has to check HasValue first.
        /// </summary>
        public DateTime? FactorDate { set; get; }
        public bool Doc { set; get; }
        /// <summary>
        /// Neither constructor sets Parent, ProductCode, FactorNumber or serialDongle, so after
        /// construction they are null, 0, 0 and null until a caller assigns them.
        /// </summary>
        public string Parent { set; get; }
        public long ProductCode { set; get; }
        public long FactorNumber { set; get; }
        public string serialDongle { set; get; }

        /// <summary>
        /// Copies each argument to the property of the same name, in order, with no trimming, null
        /// check or conversion; for example, a null _Mobile leaves Mobile null.
        /// </summary>
        public csReplaceMessage(string _CustomerName, string _Code, string _Tell, string _Mab, int _Jens, string _Mobile, string _Tell2, string _BankBranch, string _DateSar, string _CheckNumber,
            string _CheckAmount, string _AccountNumber, string _FaxNumber, string _NationalCode, string _Email, string _PostallCode, string _SecretaryProuduct, string _ProductName, string _ProductPrice,
            string _ProductPriceOne, string _ProductPriceTwo, string _ProductCount, string _ProductVojode, string _BirthDate, bool _BirthDateBool, string _SendTime, bool _DayAndYesterDay,
            DateTime? _FactorDate, bool _Doc)
        {
            CustomerName = _CustomerName; Code = _Code; Tell = _Tell; Mab = _Mab; Jens = _Jens; Mobile = _Mobile; Tell2 = _Tell2;
            BankBranch = _BankBranch; DateSar = _DateSar; CheckNumber = _CheckNumber; CheckAmount = _CheckAmount; AccountNumber = _AccountNumber;
            FaxNumber = _FaxNumber; NationalCode = _NationalCode; Email = _Email; PostallCode = _PostallCode;
            SecretaryProuduct = _SecretaryProuduct; ProductName = _ProductName; ProductPrice = _ProductPrice; ProductPriceOne = _ProductPriceOne;
            ProductPriceTwo = _ProductPriceTwo; ProductCount = _ProductCount; ProductVojode = _ProductVojode;
            BirthDate = _BirthDate; BirthDateBool = _BirthDateBool; SendTime = _SendTime; DayAndYesterDay = _DayAndYesterDay;
            FactorDate = _FactorDate; Doc = _Doc;
        }

        /// <summary>
        /// Every string starts null, Jens 0, the bools false and FactorDate null.
        /// </summary>
        public csReplaceMessage()
        {
        }
    }
}
