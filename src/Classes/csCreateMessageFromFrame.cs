/*
 * Fills a message template for one customer: it swaps bracketed tokens such as [Name], [Remain],
 * [Type], [Garanti] and the cheque and product tokens for values from the given item, and collects
 * the item's phone numbers reduced to digits. PreparingMessage switches the current thread to
 * PersianCulture while it runs and sets it to en-US on both the normal and the error path, so code
 * on that thread sees en-US afterwards whatever it had before. Any exception is shown in a message
 * box and turns into a ReadyMessage holding only a fixed error text.
 */
using System;
using System.Windows.Forms;

namespace SendMessageProject.Classes
{
    public static class csCreateMessageFromFrame
    {
        public static ReadyMessage PreparingMessage(string Message, csReplaceMessage item)
        {
            try
            {
               // Decimal parsing and the [Date] and [Hour] text below use this culture. It is set
               // back to en-US before either return.
               System.Threading.Thread.CurrentThread.CurrentCulture = new PersianCulture();
                System.Threading.Thread.CurrentThread.CurrentUICulture = new PersianCulture();
                // The culture's decimal separator is taken as one character; both "/" and "." in
                // the amount are rewritten to it so Convert.ToDecimal, which reads with the
                // current culture, accepts either form.
                Char c1 =
                    Convert.ToChar(
                        System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                // A null or empty Mab is treated as "0", so x is never empty below.
                String x = (item.Mab ?? "") == "" ? "0" : item.Mab;
                x = x.Replace("/", c1.ToString());
                x = x.Replace(".", c1.ToString());
                // The magnitude is formatted with N0, meaning no decimals and the culture's group
                // separators, so a Mab of "-1500.7" shows as 1501 grouped by that culture. A Mab
                // that is not a number throws here, before any token is replaced, and the error
                // path is taken.
                var wx = Math.Abs(Convert.ToDecimal(x)).ToString("N0");
                
                
                ReadyMessage csrm = new ReadyMessage();
                Message = Message.Replace("[code]", item.Code == null ? "" : item.Code);
                Message = Message.Replace("[Name]", item.CustomerName == null ? "" : item.CustomerName);
                // [Remain] is blank only when Mab is exactly empty; a null Mab gives the formatted
                // zero.
                Message = Message.Replace("[Remain]", item.Mab == "" ? "" : wx);
                // A null Jens selects case "0"; any text outside "0" to "9" just removes the
                // [Type] token.
                switch (item.Jens == null ? "0" : item.Jens.ToString())
                {
                    case "0":
                        Message = Message.Replace("[Type]", "آقای");
                        break;
                    case "1":
                        Message = Message.Replace("[Type]", "خانم");
                        break;
                    case "2":
                        Message = Message.Replace("[Type]", "شرکت");
                        break;
                    case "3":
                        Message = Message.Replace("[Type]", "فروشگاه");
                        break;
                    case "4":
                        Message = Message.Replace("[Type]", "تعاونی");
                        break;
                    case "5":
                        Message = Message.Replace("[Type]", "اداره");
                        break;
                    case "6":
                        Message = Message.Replace("[Type]", "کارگاه");
                        break;
                    case "7":
                        Message = Message.Replace("[Type]", "تولیدی");
                        break;
                    case "8":
                        Message = Message.Replace("[Type]", "حساب");
                        break;
                    case "9":
                        Message = Message.Replace("[Type]", "بنگاه");
                        break;
                    default:
                        Message = Message.Replace("[Type]", "");
                        break;
                }
                Message =Message.Replace("[Date]", DateTime.Now.ToString("yyyy-MM-dd"));
                Message = Message.Replace("[Hour]", DateTime.Now.ToString("hh:mm tt"));

                if (item.FactorDate != null)
                {
                    DateTime dt = item.FactorDate.Value;
                    // The period ends 366 days after FactorDate, and xx is today's date minus that
                    // end in whole days, with TimeSpan.Days dropping any partial day. A FactorDate
                    // 100 days ago at midnight gives xx = -266, so the text shows 266 days
                    // remaining; a positive xx counts days past the end, and zero uses the ended
                    // text.
                    DateTime date2 = dt.AddDays(366);
                    DateTime t = DateTime.Now.Date;
                    TimeSpan time = t.Subtract(date2);
                    int xx = time.Days;
                    if (xx < 0)
                    {
                        Message = Message.Replace("[Garanti]", Math.Abs(xx) + " روز باقی مانده");
                    }
                    else if (xx > 0)
                    {
                        Message = Message.Replace("[Garanti]", xx + " روز گذشته");
                    }
                        
                    else if (xx == 0)
                    {
                        Message = Message.Replace("[Garanti]", "به اتمام رسیده");
                    }
                }
                else
                {
                    Message = Message.Replace("[Garanti]", "");
                }
               
                // Because x is always "0" or Mab here, this block always runs and Vaziat is always
                // set on success: a negative amount picks the first word, a positive one the
                // second, zero the third, and the same word fills [P-Type].
                if ((x ?? "") != "")
                {
                    if (Convert.ToDecimal(x) < 0)
                    {
                        Message = Message.Replace("[P-Type]", "بدهکار");
                        csrm.Vaziat = "بدهکار";
                    }
                    else if (Convert.ToDecimal(x) > 0)
                    {
                        Message = Message.Replace("[P-Type]", "بستانکار");
                        csrm.Vaziat = "بستانکار";
                    }
                    else
                    {
                        Message = Message.Replace("[P-Type]", "تسویه");
                        csrm.Vaziat = "تسویه";
                    }

                }

                // [ChkBank], the three [Gest...] tokens and both [Agsat_...] tokens are always
                // removed with nothing put in their place.
                Message = Message.Replace("[ChkBank]", "");
                Message = Message.Replace("[ChkBranch]", item.BankBranch == null ? "" : item.BankBranch);

                // Only a nine-character DateSar whose first three characters parse as an integer
                // is rewritten; the ?. makes a null DateSar skip this.
                if (item.DateSar?.Length == 9)
                {
                    string ss = item.DateSar.Substring(0, 3);
                    int x1 = 0;
                    if (int.TryParse(ss,out x1))
                    {
                       // Slashes are removed, the remaining digits are read as an integer,
                       // 13000000 is added and the sum is printed in ####/##/## form, where "/" is
                       // a literal in a numeric format. The new value is stored back into item, so
                       // the caller's object changes; characters other than digits left after
                       // removing slashes make int.Parse throw into the catch.
                       item.DateSar = (13000000 + int.Parse(item.DateSar.Replace("/", ""))).ToString("####/##/##");
                    }
                }
                Message = Message.Replace("[ChkDate]", item.DateSar == null ? "" : item.DateSar);
                Message = Message.Replace("[ChkAccountNumber]", item.AccountNumber == null ? "" : item.AccountNumber);
                Message = Message.Replace("[ChkAmount]", item.CheckAmount == null ? "" : item.CheckAmount);
                Message = Message.Replace("[ChkNumber]", item.CheckNumber == null ? "" : item.CheckNumber);
                Message = Message.Replace("[GestDate]", "");
                Message = Message.Replace("[GestMab]", "");
                Message = Message.Replace("[GestNumber]", "");
                Message = Message.Replace("[Agsat_Short_Message]", "");
                Message = Message.Replace("[Agsat_Long_Message]", "");
                Message = Message.Replace("[productName]", item.ProductName ?? "");
                Message = Message.Replace("[serialDongle]", item.serialDongle ?? "");
                // Each product token is replaced by its value, or by an empty string when that
                // value is null.
                Message = Message.Replace("[feeProduct]", item.ProductPrice != null ? item.ProductPrice ?? "" : "");
                Message = Message.Replace("[feeProductOne]", item.ProductPriceOne != null ? item.ProductPriceOne ?? "" : "");
                Message = Message.Replace("[feeProductTwo]", item.ProductPriceTwo != null ? item.ProductPriceTwo ?? "" : "");
                Message = Message.Replace("[numbersProduct]", item.ProductCount != null ? item.ProductCount ?? "" : "");
                // Stock text depends only on ProductCount: null or exactly "0" gives the
                // out-of-stock sentence, and any other string, including "00", gives the in-stock
                // one.
                Message = Message.Replace("[ExistProduct]", item.ProductCount == null ? "کالا در انبار وجود ندارد" : item.ProductCount == "0" ? "کالا در انبار وجود ندارد" : "کالا در انبار موجود است");
                // [PersonCode] takes the same Code as [code]; Replace matches case-sensitively, so
                // a token written [Code] would be left in place.
                Message = Message.Replace("[PersonCode]", item.Code ?? "");
                // A null Mobile, Tell or Tell2 counts as empty. Only digits are
                // kept, so "0912-345 67" gives "091234567". Char.IsDigit also accepts non-Latin
                // decimal digits. A value with no digits leaves the field null.
                if ((item.Mobile ?? "").Trim() != "")
                {
                    for (int i = 0; i < item.Mobile.Length; i++)
                    {
                        if (Char.IsDigit(item.Mobile[i]))
                            csrm.Mobaile1 += item.Mobile[i].ToString();
                    }
                }
                else
                    csrm.Mobaile1 = "";
                if ((item.Tell ?? "").Trim() != "")
                {
                    for (int i = 0; i < item.Tell.Length; i++)
                    {
                        if (Char.IsDigit(item.Tell[i]))
                            csrm.Mobile2 += item.Tell[i].ToString();
                    }
                }
                else
                    csrm.Mobile2 = "";
                if ((item.Tell2 ?? "").Trim() != "")
                {
                    for (int i = 0; i < item.Tell2.Length; i++)
                    {
                        if (Char.IsDigit(item.Tell2[i]))
                            csrm.Tellephone += item.Tell2[i].ToString();
                    }
                }
                else
                    csrm.Tellephone = "";
                csrm.Message = Message;
                // Culture is set back only after all formatting is done; moving this earlier would
                // change how the amount, date and hour tokens are written.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                return csrm;
            }
            catch (Exception ss)
            {
                
                // The message box shows the exception text; the returned object then has only
                // Message set, to a fixed error word, while Vaziat and every number field stay
                // null.
                System.Windows.Forms.MessageBox.Show(ss.Message);
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                ReadyMessage csrm = new ReadyMessage();
                csrm.Message = "خطا";
                return csrm;
            }
        }

        /// <summary>
        /// Result of PreparingMessage: the filled text, the balance word in Vaziat, and Mobaile1,
        /// Mobile2 and Tellephone built from the item's Mobile, Tell and Tell2 in that order.
        /// </summary>
        public class ReadyMessage
        {
            public string Message { get; set; }
            public string Vaziat { get; set; }
            public string Mobaile1 { get; set; }
            public string Mobile2 { get; set; }
            public string Tellephone { get; set; }
        }
    }
}
