// Stand-in for the accounting program's data library (namespace Asan): its record types, each read
// by a static getter from "<TypeName>.xml" in the data folder passed (a path ending in "\").
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Asan
{
    /// <summary>An account (customer, supplier...); Parent is the code of the group above it.</summary>
    public class Persons
    {
        public long Code { get; set; }
        public string Name { get; set; } = "";
        public string Tell { get; set; } = "";
        /// <summary>Balance in rials: below 0 owes (bedehkar), above 0 is owed (bestankar).</summary>
        public long Mab { get; set; }
        public int Gender { get; set; }
        public long Parent { get; set; }

        public static List<Persons> GetPersons(string path) { return DataFile.Read<Persons>(path); }
    }

    /// <summary>Contact details of an account (Code = Persons.Code); BirthDate is yyMMdd (Persian), 0 for none.</summary>
    public class Phm
    {
        public long Code { get; set; }
        public long BirthDate { get; set; }
        public string Mobile { get; set; } = "";
        public string Tell2 { get; set; } = "";
        public string Fax { get; set; } = "";
        public string NationalCode { get; set; } = "";
        public string Email { get; set; } = "";
        public string PostalCode { get; set; } = "";

        public static List<Phm> Get_phm(string path) { return DataFile.Read<Phm>(path); }
    }

    /// <summary>An entry of the private phone book.</summary>
    public class Phone
    {
        public string Name { get; set; } = "";
        public string Tel { get; set; } = "";
        public string Fax { get; set; } = "";
        public string Address { get; set; } = "";
        public string Zip { get; set; } = "";
        /// <summary>Activity.</summary>
        public string Fale { get; set; } = "";
        /// <summary>Account number.</summary>
        public string Gare { get; set; } = "";

        public static List<Phone> Get_Phone(string path) { return DataFile.Read<Phone>(path); }
    }

    /// <summary>A product: prices in rials (Mabfo holds the sale prices one and two), Ted the stock per store.</summary>
    public class Product
    {
        public long Code { get; set; }
        public string Name { get; set; } = "";
        public long Mab { get; set; }
        public long Mab2 { get; set; }
        public long[] Mabfo { get; set; } = new long[0];
        public decimal[] Ted { get; set; } = new decimal[0];

        public static List<Product> GetProduct(string path) { return DataFile.Read<Product>(path); }
    }

    /// <summary>
    /// A cheque. ATF is its state (1 received, 2 passed on, 4 in collection, 7 and 8 returned),
    /// Date_sar its due date as a yyMMdd number (years from 1400 as 1yyMMdd), Owner a Persons.Code.
    /// </summary>
    public class Cheque
    {
        public int ATF { get; set; }
        public ulong Date_sar { get; set; }
        public long Owner { get; set; }
        public string BankBranch { get; set; } = "";
        public string Number { get; set; } = "";
        public long Price { get; set; }
        /// <summary>Account number.</summary>
        public string Jari { get; set; } = "";

        public static List<Cheque> GetCheque(string path) { return DataFile.Read<Cheque>(path); }
    }

    /// <summary>A cash-customer sale factor: the buyer's name and phone.</summary>
    public class Cash986
    {
        public long Facotr { get; set; }
        public string PersonName { get; set; } = "";
        public string Tell { get; set; } = "";

        public static List<Cash986> GetCash986(string path) { return DataFile.Read<Cash986>(path); }
    }

    /// <summary>A sale line: factor number, product (KalaID = Product.Code), buyer (PersonID = Persons.Code), date, amount in rials.</summary>
    public class Rozname
    {
        static readonly PersianCalendar Persian = new PersianCalendar();

        public long Factor { get; set; }
        public long KalaID { get; set; }
        public long PersonID { get; set; }
        public DateTime ActionDate { get; set; }
        public long Mab { get; set; }

        /// <summary>Persian day, month and year of ActionDate.</summary>
        public int day { get { return Persian.GetDayOfMonth(ActionDate); } }
        public int Month { get { return Persian.GetMonth(ActionDate); } }
        public int year { get { return Persian.GetYear(ActionDate); } }

        public static List<Rozname> GetRozname(string path) { return DataFile.Read<Rozname>(path); }
    }

    /// <summary>A bank account.</summary>
    public class BankName
    {
        public int ID { get; set; }
        public string Bank_Name { get; set; } = "";

        public static List<BankName> GetBankNames(string path) { return DataFile.Read<BankName>(path); }
    }

    /// <summary>A serial number sold with a product (kalaCode = Product.Code) on a sale factor.</summary>
    public class SerialNumber_Technical
    {
        public long SaleFactorNumber { get; set; }
        public long kalaCode { get; set; }
        public string Serial { get; set; } = "";

        public static List<SerialNumber_Technical> GetSerialNumber(string path) { return DataFile.Read<SerialNumber_Technical>(path); }
    }

    /// <summary>A movement of the cash box, amounts in rials (read by Reports).</summary>
    public class CashMove
    {
        public DateTime Date { get; set; }
        public long Receive { get; set; }
        public long Pay { get; set; }
    }

    /// <summary>A movement of a bank account (BankID = BankName.ID), amounts in rials (read by Reports).</summary>
    public class BankMove
    {
        public int BankID { get; set; }
        public long Receive { get; set; }
        public long Pay { get; set; }
    }
}
