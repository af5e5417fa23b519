// Stand-in for the accounting program's data library (namespace Asan): the report figures, computed
// from the records in the data folder passed (a path ending in "\").
using System;
using System.Collections.Generic;
using System.Linq;

namespace Asan
{
    public class Reports
    {
        public class BankBalanceType
        {
            public int BankID { get; set; }
            public string BankName { get; set; }
            public long Balance { get; set; }
        }

        /// <summary>Every bank account with its balance: received minus paid over its BankMove records.</summary>
        public static List<BankBalanceType> GetBankBalance(string path)
        {
            List<BankMove> moves = DataFile.Read<BankMove>(path);
            return BankName.GetBankNames(path).Select(b => new BankBalanceType
            {
                BankID = b.ID,
                BankName = b.Bank_Name,
                Balance = moves.Where(m => m.BankID == b.ID).Sum(m => m.Receive - m.Pay)
            }).ToList();
        }

        /// <summary>Total paid out of the cash box on the day of date.</summary>
        public static long PayOfCash(string path, DateTime date)
        {
            return DataFile.Read<CashMove>(path).Where(c => c.Date.Date == date.Date).Sum(c => c.Pay);
        }

        /// <summary>Total of the sale lines (Rozname) on the day of date.</summary>
        public static long Get_SumSale(string path, DateTime date)
        {
            return Rozname.GetRozname(path).Where(r => r.ActionDate.Date == date.Date).Sum(r => r.Mab);
        }

        /// <summary>Cash box balance: everything received minus everything paid.</summary>
        public static long GetCash_F6(string path)
        {
            return DataFile.Read<CashMove>(path).Sum(c => c.Receive - c.Pay);
        }
    }
}
