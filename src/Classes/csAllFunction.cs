/*
 * Builds lists of csReplaceMessage recipients. It reads people, Phm contact rows, cheques, Rozname
 * rows, products and serial numbers through the Asan library at a given folder path, and also
 * reads a Contact table over OleDb. The private helpers Persons, PHM and Check fetch raw lists;
 * each turns any exception into a message box and an empty list, so a failing source just
 * contributes nothing to the later joins. The public methods filter those lists, join each person
 * to Phm rows by Code, and project the fields into csReplaceMessage. Several methods read static
 * state on winBirthDate and winProductList (date windows, send time, selected product codes), so
 * that state must be set before they are called.
 */
using System;
using Telerik.Windows.Controls;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Asan;
using System.Windows.Controls;
using System.Windows.Forms;

namespace SendMessageProject.Classes
{
    /// <summary>
    /// Has no fields; every method rebuilds its lists from the data source on each call, so nothing
    /// is cached between calls.
    /// </summary>
    public class csAllFunction
    {
        /// <summary>
        /// Returns every person from Persons, enriched with Mobile and Tell2 from the matching Phm
        /// rows; on any exception it shows a message box and returns an empty list.
        /// </summary>
        public List<csReplaceMessage> GetPerson(String AsanPath)
        {
            try
            {
                // GroupJoin followed by SelectMany over DefaultIfEmpty is a left outer join. A
                // person with no Phm row still appears once, with Mobile and Tell2 set to "". A
                // person whose Code matches two Phm rows appears twice.
                var q = Persons(AsanPath)
.GroupJoin(PHM(AsanPath),
p => p.Code,
c => c.Code,
(p, gj) => new { p, gj })
.SelectMany(
a => a.gj.DefaultIfEmpty(),
(a, subgj) => new csReplaceMessage()
{
    CustomerName = a.p.Name,
    Code = a.p.Code.ToString(),
    Tell = a.p.Tell,
    Mab = a.p.Mab.ToString(),
    Jens = (int)a.p.Gender,
    Mobile=subgj == null ? "" : subgj.Mobile,
    Tell2=subgj == null ? "" : subgj.Tell2,
});

                // The query is deferred, so the projection runs here; an exception thrown while
                // enumerating is still caught below.
                return q.ToList();
            }
            catch (Exception ex)
            {
                // The exception message is appended directly after the fixed text, with no
                // separator, and the box is modal, so the caller waits until it is closed.
                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<csReplaceMessage>();

            }
        }

        /// <summary>
        /// Loads all Phm rows from the folder. A trailing backslash is appended to the path before
        /// it is handed to Get_phm.
        /// </summary>
        static List<Asan.Phm> PHM(string AsanPath)
        {
            try
            {
                // The backslash is added here, so callers pass the folder path without one.
                return Asan.Phm.Get_phm(AsanPath + "\\");
            }
            catch (Exception ex)
            {
                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                // An empty list lets the left joins in the callers continue, with blank Phm fields
                // for every person.
                return new List<Asan.Phm>();
            }


        }
        /// <summary>
        /// Loads all persons from the folder. When the SMS line matches one specific value, people
        /// whose Code begins with certain prefixes are filtered out; any exception is shown and
        /// yields an empty list.
        /// </summary>
        static List<Asan.Persons> Persons(string AsanPath)
        {
            try
            {
                // MainWindow.SMSLine is static state. The filtered branch is taken only on an
                // exact string match with this value; any other line gets the full list.
                if (MainWindow.SMSLine == "30001112223334")
                {
                    // Each Code is converted to a string and its first three characters are
                    // compared against five prefixes. For example, Code 990123 starts with "990"
                    // and is dropped, while 120045 is kept.
                    return Asan.Persons.GetPersons(AsanPath + "\\").Where(p => p.Code.ToString().Substring(0, 3) != "108"
                    && p.Code.ToString().Substring(0, 3) != "990"
                    && p.Code.ToString().Substring(0, 3) != "994"
                    && p.Code.ToString().Substring(0, 3) != "991"
                    && p.Code.ToString().Substring(0, 3) != "993"
                    ).ToList();
                }


                // The unfiltered path returns the library's list as is.
                return Asan.Persons.GetPersons(AsanPath + "\\");
            }
            catch (Exception ex)
            {
                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<Asan.Persons>();
            }
        }

        /// <summary>
        /// Same left join and projection as GetPerson, but only for persons whose Mab is below
        /// zero.
        /// </summary>
        public List<csReplaceMessage> BedPerson(String AsanPath)
        {
            try
            {
                // The Mab < 0 filter runs before the join, so only those persons are looked up in
                // Phm. Mab equal to zero is excluded here and also in BesPerson.
                var q = Persons(AsanPath).Where(z => z.Mab < 0)
.GroupJoin(PHM(AsanPath), p => p.Code,
c => c.Code,
(p, gj) => new { p, gj })
.SelectMany(
a => a.gj.DefaultIfEmpty(),
(a, subgj) => new csReplaceMessage()
{
    CustomerName = a.p.Name,
    Code = a.p.Code.ToString(),
    Tell = a.p.Tell,
    Mab = a.p.Mab.ToString(),
    Jens = (int)a.p.Gender,
    Mobile=subgj == null ? "" : subgj.Mobile,
    Tell2=subgj == null ? "" : subgj.Tell2,
});
                return q.ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<csReplaceMessage>();

            }
        }
        /// <summary>
        /// Same left join and projection as GetPerson, limited to persons whose Mab is above zero.
        /// </summary>
        public List<csReplaceMessage> BesPerson(String AsanPath)
        {
            try
            {
                // Strict comparison: a person with Mab exactly 0 is in neither this list nor
                // BedPerson's.
                var q = Persons(AsanPath).Where(z => z.Mab > 0)
.GroupJoin(PHM(AsanPath), p => p.Code,
c => c.Code,
(p, gj) => new { p, gj })
.SelectMany(
a => a.gj.DefaultIfEmpty(),
(a, subgj) => new csReplaceMessage()
{
    CustomerName = a.p.Name,
    Code = a.p.Code.ToString(),
    Tell = a.p.Tell,
    Mab = a.p.Mab.ToString(),
    Jens = (int)a.p.Gender,
    Mobile=subgj == null ? "" : subgj.Mobile,
    Tell2=subgj == null ? "" : subgj.Tell2,
});
                return q.ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<csReplaceMessage>();

            }

        }


        /// <summary>
        /// Lists cheques with ATF equal to 1 whose Date_sar falls inside the winBirthDate
        /// StartDate..EndDate window, inclusive. Each is joined to its owner and to the owner's Phm
        /// row, and cheque details plus the send settings are passed to csReplaceMessage.
        /// </summary>
        public List<csReplaceMessage> GetDocc(String AsanPath)
        {
            try
            {
                // Takes the two characters at positions 2-3 of StartDate's string form as a year.
                // For a string starting "1405/03/12", this gives "05".
                string strtime = winBirthDate.StartDate.ToString().Substring(2, 2);
                // A two-digit year below 27 gets 100 added, so "05" becomes "105". This keeps such
                // years numerically above years like "98" when the dates are compared as integers.
                if (int.Parse(strtime) < 27)
                    strtime = (int.Parse(strtime) + 100).ToString();
                // Month and day are read from fixed positions 5-6 and 8-9, so StartDate's string
                // form must have that layout.
                var strmonth = winBirthDate.StartDate.ToString().Substring(5, 2);
                var strday = winBirthDate.StartDate.ToString().Substring(8, 2);
                // Concatenation forms the comparison key. With "105", "03" and "12" the key is
                // 1050312, which is matched against the numeric Date_sar.
                var strdate = strtime + strmonth + strday;

                // The end of the window is built the same way from EndDate; both bounds are
                // inclusive in the filter below.
                string endtime = winBirthDate.EndDate.ToString().Substring(2, 2);
                if (int.Parse(endtime) < 27)
                    endtime = (int.Parse(endtime) + 100).ToString();
                var endmonth = winBirthDate.EndDate.ToString().Substring(5, 2);
                var endday = winBirthDate.EndDate.ToString().Substring(8, 2);
                var endate = endtime + endmonth + endday;

                // The first join has no DefaultIfEmpty, so a cheque whose Owner has no matching
                // person is dropped. The second join is a left join to Phm, taking its rows from
                // the AsanPath application setting rather than from the parameter. Date_sar is
                // shown with "##/##/##", so 1050312 becomes "105/03/12", and Price uses N0
                // grouping. A non-zero BirthDate such as 650412 becomes Persian year 1365, month
                // 4, day 12.
                var q = from p in Check(AsanPath).Where(z => z.ATF == 1 && z.Date_sar >= UInt64.Parse(strdate) && z.Date_sar <= UInt64.Parse(endate))
                        join person in Persons(AsanPath) on p.Owner equals person.Code
                        into subgj1
                        from subgj0 in subgj1
                        join r in Asan.Phm.Get_phm(Properties.Settings.Default["AsanPath"].ToString() + "\\") on subgj0.Code equals r.Code
                        into subgj2
                        from subgj in subgj2.DefaultIfEmpty()
                        select new csReplaceMessage(subgj0.Name.ToString(),
                               subgj0.Code.ToString(), subgj0.Tell.ToString(), subgj0.Mab.ToString(), (int)subgj0.Gender,
                               subgj == null ? "" : subgj.Mobile == null ? "" : subgj.Mobile,
                               subgj == null ? "" : subgj.Tell2 == null ? "" : subgj.Tell2,
                               p.BankBranch.ToString() ?? "",
                               p.Date_sar.ToString("##/##/##") ?? "", p.Number.ToString() ?? "",
                               p.Price.ToString("N0") ?? "", p.Jari.ToString() ?? "",
                               subgj == null ? "" : subgj.Fax == null ? "" : subgj.Fax,
                               subgj == null ? "" : subgj.NationalCode == null ? "" : subgj.NationalCode,
                               subgj == null ? "" : subgj.Email == null ? "" : subgj.Email,
                               subgj == null ? "" : subgj.PostalCode == null ? "" : subgj.PostalCode,
                               "", "", "", "", "", "", "",
                               subgj == null ? "" : subgj.BirthDate == 0 ? "" :
                                   new DateTime(Convert.ToInt32("13" + subgj.BirthDate.ToString().Substring(0, 2)), Convert.ToInt32(subgj.BirthDate.ToString().Substring(2, 2)), Convert.ToInt32(subgj.BirthDate.ToString().Substring(4, 2)), new System.Globalization.PersianCalendar()).ToString("yyyy-MM-dd hh:mm tt"),
                               true, winBirthDate.TimeSend, winBirthDate.DayAndYesterDay, null, true);
                // All joins and the DateTime conversions run during ToList, so a bad BirthDate
                // value throws here and ends in the catch with an empty list.
                return q.ToList();
            }
            catch (Exception ex)
            {

                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<csReplaceMessage>();
            }
        }

        /// <summary>
        /// Loads all cheques from the folder with a trailing backslash added; any exception is
        /// shown and yields an empty list.
        /// </summary>
        static List<Asan.Cheque> Check(string AsanPath)
        {
            try
            {
                return Asan.Cheque.GetCheque(AsanPath + "\\");
            }
            catch (Exception ex)
            {
                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<Asan.Cheque>();

            }

        }

        /// <summary>
        /// Same as GetDocc, but selects cheques with ATF equal to 2, and takes Phm rows through the
        /// PHM helper using the parameter path.
        /// </summary>
        public List<csReplaceMessage> Asand_vagozarShode(String AsanPath)
        {
            try
            {
                // Same window-key construction as GetDocc: positions 2-3, 5-6 and 8-9 of the
                // string form, with 100 added to years below 27.
                string strtime = winBirthDate.StartDate.ToString().Substring(2, 2);
                if (int.Parse(strtime) < 27)
                    strtime = (int.Parse(strtime) + 100).ToString();
                var strmonth = winBirthDate.StartDate.ToString().Substring(5, 2);
                var strday = winBirthDate.StartDate.ToString().Substring(8, 2);
                var strdate = strtime + strmonth + strday;

                string endtime = winBirthDate.EndDate.ToString().Substring(2, 2);
                if (int.Parse(endtime) < 27)
                    endtime = (int.Parse(endtime) + 100).ToString();
                var endmonth = winBirthDate.EndDate.ToString().Substring(5, 2);
                var endday = winBirthDate.EndDate.ToString().Substring(8, 2);
                var endate = endtime + endmonth + endday;

                // The inner join to Persons drops orphan cheques; the left join to PHM keeps
                // persons without a Phm row, with their contact fields blank.
                var q = from p in Check(AsanPath).Where(z => z.ATF == 2 && z.Date_sar >= UInt64.Parse(strdate) && z.Date_sar <= UInt64.Parse(endate))
                        join person in Persons(AsanPath) on p.Owner equals person.Code
                        into subgj1
                        from subgj0 in subgj1
                        join r in PHM(AsanPath) on subgj0.Code equals r.Code
                        into subgj2
                        from subgj in subgj2.DefaultIfEmpty()
                        select new csReplaceMessage(subgj0.Name.ToString(),
                               subgj0.Code.ToString(), subgj0.Tell.ToString(), subgj0.Mab.ToString(), (int)subgj0.Gender,
                               subgj == null ? "" : subgj.Mobile == null ? "" : subgj.Mobile,
                               subgj == null ? "" : subgj.Tell2 == null ? "" : subgj.Tell2,
                               p.BankBranch.ToString() ?? "",
                               p.Date_sar.ToString("##/##/##") ?? "", p.Number.ToString() ?? "",
                               p.Price.ToString("N0") ?? "", p.Jari.ToString() ?? "",
                               subgj == null ? "" : subgj.Fax == null ? "" : subgj.Fax,
                               subgj == null ? "" : subgj.NationalCode == null ? "" : subgj.NationalCode,
                               subgj == null ? "" : subgj.Email == null ? "" : subgj.Email,
                               subgj == null ? "" : subgj.PostalCode == null ? "" : subgj.PostalCode,
                               "", "", "", "", "", "", "",
                               subgj == null ? "" : subgj.BirthDate == 0 ? "" : new DateTime(Convert.ToInt32("13" + subgj.BirthDate.ToString().Substring(0, 2)), Convert.ToInt32(subgj.BirthDate.ToString().Substring(2, 2)), Convert.ToInt32(subgj.BirthDate.ToString().Substring(4, 2)), new System.Globalization.PersianCalendar()).ToString("yyyy-MM-dd hh:mm tt"),
                               true, winBirthDate.TimeSend, winBirthDate.DayAndYesterDay, null, true);

                return q.ToList();
            }
            catch (Exception ex)
            {

                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<csReplaceMessage>();

            }

        }

        /// <summary>
        /// Same as Asand_vagozarShode, but selects cheques with ATF equal to 4 inside the
        /// StartDate..EndDate window.
        /// </summary>
        public List<csReplaceMessage> DarJaryaneVosole(String AsanPath)
        {
            try
            {
                string strtime = winBirthDate.StartDate.ToString().Substring(2, 2);
                if (int.Parse(strtime) < 27)
                    strtime = (int.Parse(strtime) + 100).ToString();
                var strmonth = winBirthDate.StartDate.ToString().Substring(5, 2);
                var strday = winBirthDate.StartDate.ToString().Substring(8, 2);
                var strdate = strtime + strmonth + strday;

                string endtime = winBirthDate.EndDate.ToString().Substring(2, 2);
                if (int.Parse(endtime) < 27)
                    endtime = (int.Parse(endtime) + 100).ToString();
                var endmonth = winBirthDate.EndDate.ToString().Substring(5, 2);
                var endday = winBirthDate.EndDate.ToString().Substring(8, 2);
                var endate = endtime + endmonth + endday;

                // Only the ATF value differs from the previous two methods. The window keys, the
                // joins and the arguments passed to csReplaceMessage are the same.
                var q = from p in Check(AsanPath).Where(z => z.ATF == 4 && z.Date_sar >= UInt64.Parse(strdate) && z.Date_sar <= UInt64.Parse(endate))
                        join person in Persons(AsanPath) on p.Owner equals person.Code
                        into subgj1
                        from subgj0 in subgj1
                        join r in PHM(AsanPath) on subgj0.Code equals r.Code
                        into subgj2
                        from subgj in subgj2.DefaultIfEmpty()
                        select new csReplaceMessage(subgj0.Name.ToString(),
                               subgj0.Code.ToString(), subgj0.Tell.ToString(), subgj0.Mab.ToString(), (int)subgj0.Gender,
                               subgj == null ? "" : subgj.Mobile == null ? "" : subgj.Mobile,
                               subgj == null ? "" : subgj.Tell2 == null ? "" : subgj.Tell2,
                               p.BankBranch.ToString() ?? "",
                               p.Date_sar.ToString("##/##/##") ?? "", p.Number.ToString() ?? "",
                               p.Price.ToString("N0") ?? "", p.Jari.ToString() ?? "",
                               subgj == null ? "" : subgj.Fax == null ? "" : subgj.Fax,
                               subgj == null ? "" : subgj.NationalCode == null ? "" : subgj.NationalCode,
                               subgj == null ? "" : subgj.Email == null ? "" : subgj.Email,
                               subgj == null ? "" : subgj.PostalCode == null ? "" : subgj.PostalCode,
                               "", "", "", "", "", "", "",
                               subgj == null ? "" : subgj.BirthDate == 0 ? "" : new DateTime(Convert.ToInt32("13" + subgj.BirthDate.ToString().Substring(0, 2)), Convert.ToInt32(subgj.BirthDate.ToString().Substring(2, 2)), Convert.ToInt32(subgj.BirthDate.ToString().Substring(4, 2)), new System.Globalization.PersianCalendar()).ToString("yyyy-MM-dd hh:mm tt"),
                               true, winBirthDate.TimeSend, winBirthDate.DayAndYesterDay, null, true);

                return q.ToList();
            }
            catch (Exception ex)
            {

                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<csReplaceMessage>();


            }

        }

        /// <summary>
        /// Lists every cheque with ATF 7 or 8, with no date window, joined to its owner and the
        /// owner's Phm row.
        /// </summary>
        public List<csReplaceMessage> Bargasht(String AsanPath)
        {
            try
            {
                // Because there is no date filter, this does not depend on winBirthDate for
                // selection. The trailing constructor arguments are fixed (false, "", true, null,
                // false) instead of the winBirthDate send settings.
                var q = from p in Check(AsanPath).Where(z => z.ATF == 8 || z.ATF == 7)
                        join person in Persons(AsanPath) on p.Owner equals person.Code
                        into subgj1
                        from subgj0 in subgj1
                        join r in PHM(AsanPath) on subgj0.Code equals r.Code
                        into subgj2
                        from subgj in subgj2.DefaultIfEmpty()
                        select new csReplaceMessage(subgj0.Name.ToString(),
                               subgj0.Code.ToString(), subgj0.Tell.ToString(), subgj0.Mab.ToString(), (int)subgj0.Gender,
                               subgj == null ? "" : subgj.Mobile == null ? "" : subgj.Mobile,
                               subgj == null ? "" : subgj.Tell2 == null ? "" : subgj.Tell2,
                               p.BankBranch.ToString() ?? "",
                               p.Date_sar.ToString("##/##/##") ?? "", p.Number.ToString() ?? "",
                               p.Price.ToString("N0") ?? "", p.Jari.ToString() ?? "",
                               subgj == null ? "" : subgj.Fax == null ? "" : subgj.Fax,
                               subgj == null ? "" : subgj.NationalCode == null ? "" : subgj.NationalCode,
                               subgj == null ? "" : subgj.Email == null ? "" : subgj.Email,
                               subgj == null ? "" : subgj.PostalCode == null ? "" : subgj.PostalCode,
                               "", "", "", "", "", "", "",
                                subgj == null ? "" : subgj.BirthDate == 0 ? "" :
                                   new DateTime(Convert.ToInt32("13" + subgj.BirthDate.ToString().Substring(0, 2)), Convert.ToInt32(subgj.BirthDate.ToString().Substring(2, 2)), Convert.ToInt32(subgj.BirthDate.ToString().Substring(4, 2)), new System.Globalization.PersianCalendar()).ToString("yyyy-MM-dd hh:mm tt"),
                               false, "", true, null, false);
                return q.ToList();
            }
            catch (Exception ex)
            {

                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<csReplaceMessage>();

            }

        }



        /// <summary>
        /// Joins Cash986 entries to Rozname rows by factor number. Each match becomes a recipient
        /// with Code "986", Mab "0", the entry's name and Tell, and the Rozname ActionDate.
        /// </summary>
        public List<csReplaceMessage> Cash986(String AsanPath)
        {
            try
            {
                // This is an inner join: entries without a Rozname row are dropped, and an entry
                // matching several Rozname rows appears once per match. The path is passed without
                // an added backslash.
                var q = (from e in Asan.Cash986.GetCash986(AsanPath)
                         join n in Asan.Rozname.GetRozname(AsanPath) on e.Facotr equals n.Factor
                         select new csReplaceMessage(e.PersonName, "986", e.Tell, "0", 0, "", "", "", "", "", "", "", "", "", "", "", "",
                               "", "", "", "", "", "", "", false, "", true, n.ActionDate, false));
                return q.ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<csReplaceMessage>();

            }

        }
        /// <summary>
        /// Lists buyers of the products selected in winProductList.ProductCode. Each Rozname row
        /// whose KalaID string matches a selected code is joined to its product and its person, and
        /// then left-joined to the person's Phm row.
        /// </summary>
        public List<csReplaceMessage> ReturnProductList(String AsanPath)
        {
            try
            {
                // The first three joins are inner joins, so a Rozname row is dropped if its
                // product or person is missing. A selected code that matches three Rozname rows
                // yields three results.
                var q = winProductList.ProductCode
                    .Join(Asan.Rozname.GetRozname(AsanPath + "\\")
                    , wp => wp, r => r.KalaID.ToString()
                    , (wp, r) => new { wp, r })
                       .Join(Asan.Product.GetProduct(AsanPath + "\\")
                       , a => a.r.KalaID
                       , pro => pro.Code
                       , (a, pro) => new { a, pro })
                       .Join(Persons(AsanPath + "\\"), a => a.a.r.PersonID, p => p.Code,
                           (a, p) => new { a, p })
                   .GroupJoin(
                   PHM(AsanPath + "\\"),

a => a.a.a.r.PersonID,
c => c.Code,
(a, gj) => new { a, gj })
.SelectMany(
a => a.gj.DefaultIfEmpty(),
(a, subgj) => new csReplaceMessage()
{
    CustomerName = a.a.p.Name,
    Code = a.a.p.Code.ToString(),
    Tell = a.a.p.Tell,
    Mab = a.a.p.Mab.ToString(),
    Jens = (int)a.a.p.Gender,
    ProductName = a.a.a.pro.Name,
    ProductCode = a.a.a.pro.Code,
    Mobile = subgj == null ? "" : subgj.Mobile,
    Tell2 = subgj == null ? "" : subgj.Tell2,
    FaxNumber = subgj == null ? "" : subgj.Fax,
    NationalCode = subgj == null ? "" : subgj.NationalCode,
    Email = subgj == null ? "" : subgj.Email,
    PostallCode = subgj == null ? "" : subgj.PostalCode,
    FactorDate = a.a.a.a.r.day == 30 && a.a.a.a.r.Month == 12 ? new DateTime((int)a.a.a.a.r.year, (int)a.a.a.a.r.Month, 29, new System.Globalization.PersianCalendar())
                : a.a.a.a.r.ActionDate,
});
                // FactorDate uses day 29 of the same Persian year when the Rozname row is for
                // month 12, day 30; otherwise it uses ActionDate unchanged.
                return q.ToList();
            }
            catch (Exception ex)

            {
                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<csReplaceMessage>();

            }

        }


        /// <summary>
        /// Returns people whose birthday, compared by month and day only, lies between the
        /// winBirthDate start and end dates. ModSendBirthDate chooses the source: 0 uses both Phm
        /// rows and the OleDb Contact table, 1 uses Phm only, 2 uses Contact only.
        /// </summary>
        public List<csReplaceMessage> ReturnBirthDatePerson(String AsanPath)
        {
            try
            {
                // Noon on Persian 1301/01/01. Contact rows whose column 10 prints exactly as this
                // value are skipped as having no birth date.
                DateTime StartCalander = new DateTime(1301, 1, 1, 12, 0, 0, new System.Globalization.PersianCalendar());
                // The current UI culture's separators are used to format the Phm birth dates, so
                // the output text follows the machine's regional settings.
                string uiSepDate = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.DateSeparator;
                string uiSepTime = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.TimeSeparator;

                // The key is month plus day as MMDD, read from positions 5-6 and 8-9 of the date's
                // string form. For "2024/03/21 ..." this gives "0321", which compares as 321.
                string DateStart =
              winBirthDate.StartDate.Value.Date.ToString().Substring(5, 2) +
              winBirthDate.StartDate.Value.Date.ToString().Substring(8, 2);

                string DateEnd =
                    winBirthDate.EndDate.Value.Date.ToString().Substring(5, 2) +
                    winBirthDate.EndDate.Value.Date.ToString().Substring(8, 2);

                List<csReplaceMessage> db = new List<csReplaceMessage>();
                // The Contact table is always loaded, even in mode 1, which never reads it.
                System.Data.OleDb.OleDbConnection cnPerson = new System.Data.OleDb.OleDbConnection(winLoginUserNamePass.connection);
                System.Data.DataSet dsPerson = new System.Data.DataSet();
                System.Data.OleDb.OleDbDataAdapter oda = new System.Data.OleDb.OleDbDataAdapter("select * from  [Contact]", cnPerson);
                // Fill opens the closed connection and closes it again afterwards, so the
                // connection is not left open here.
                oda.Fill(dsPerson, "[Contact]");
                // The mode value comes from winBirthDate. Any value other than 0, 1 or 2 matches
                // no case and returns the empty db list.
                switch (winBirthDate.ModSendBirthDate)
                {
                    // Mode 0 fills db from Phm first and then appends matching Contact rows, so
                    // the same person can appear twice.
                    case 0:
                        {
                            db.Clear();

                            // A start key lower than the end key is an ordinary window. For
                            // 0321..0410, a birthday of 0401 matches and 0501 does not. Equal keys
                            // fall into the else branch.
                            if (UInt64.Parse(DateStart) < UInt64.Parse(DateEnd))
                            {


                                // BirthDate is read as YYMMDD. Substring(2) gives its MMDD, which
                                // is compared against the window, and only six-digit values pass
                                // the Length check. The left join keeps Phm rows without a person,
                                // with name, code, Tell and Mab set to "" and Jens set to 0.
                                // BirthDate 650412 is shown as Persian 1365/04/12.
                                db = PHM(AsanPath).Where(p => UInt64.Parse(p.BirthDate.ToString()) != 0 && UInt64.Parse(p.BirthDate.ToString().Substring(2)) >= UInt64.Parse(DateStart) && UInt64.Parse(p.BirthDate.ToString().Substring(2)) <= UInt64.Parse(DateEnd) && p.BirthDate.ToString().Length == 6)
                                   .GroupJoin(Persons(AsanPath), p => p.Code,
                                   q => q.Code,
                                   (p, gj) => new { p, gj }
                                   ).SelectMany(
                                   a => a.gj.DefaultIfEmpty(),
                                   (a, subgj) => new csReplaceMessage
                                   {
                                       CustomerName = subgj == null ? "" : subgj.Name,
                                       Code = subgj == null ? "" : subgj.Code.ToString(),
                                       Tell = subgj == null ? "" : subgj.Tell,
                                       Mab = subgj == null ? "" : subgj.Mab.ToString(),
                                       Jens = subgj == null ? 0 : subgj.Gender,
                                       Mobile = a.p.Mobile,
                                       Tell2 = a.p.Tell2,
                                       BirthDate = new DateTime(Convert.ToInt32("13" + a.p.BirthDate.ToString().Substring(0, 2)), Convert.ToInt32(a.p.BirthDate.ToString().Substring(2, 2)), Convert.ToInt32(a.p.BirthDate.ToString().Substring(4, 2)), new System.Globalization.PersianCalendar()).ToString("yyyy" + uiSepDate + "MM" + uiSepDate + "dd hh" + uiSepTime + "mm tt"),
                                       BirthDateBool = true,
                                       SendTime = winBirthDate.TimeSend,
                                       DayAndYesterDay = winBirthDate.DayAndYesterDay
                                   }).ToList();

                                // Iterates the Contact table's default view; ItemArray is indexed
                                // by column position, so the column order of [Contact] must stay
                                // fixed.
                                foreach (DataRowView dbPerson in dsPerson.Tables["[Contact]"].DefaultView)
                                {
                                    // Column 10 is compared as text against StartCalander's
                                    // string, so both sides are formatted with the same current
                                    // culture.
                                    if (dbPerson.Row.ItemArray[10].ToString() != StartCalander.ToString())
                                    {
                                        // Month and day are cut from fixed positions 5-6 and 8-9
                                        // of column 10's string form, then joined into an MMDD
                                        // number, as with DateStart.
                                        string month = dbPerson.Row.ItemArray[10].ToString().Substring(5, 2);
                                        string day = dbPerson.Row.ItemArray[10].ToString().Substring(8, 2);
                                        UInt64 date = UInt64.Parse(month + day);
                                        if (date <= UInt64.Parse(DateEnd) && date >= UInt64.Parse(DateStart))
                                            db.Add(new csReplaceMessage(dbPerson.Row.ItemArray[2].ToString(),
                                                dbPerson.Row.ItemArray[1].ToString(),
                                                dbPerson.Row.ItemArray[8].ToString(), "0", Convert.ToInt32(dbPerson.Row.ItemArray[3]),
                                                dbPerson.Row.ItemArray[6].ToString(),
                                                dbPerson.Row.ItemArray[7].ToString(),
                                                "", "", "", "", "", "", "",
                                                dbPerson.Row.ItemArray[5].ToString(),
                                                dbPerson.Row.ItemArray[11].ToString(),
                                                "", "", "", "", "", "", "", dbPerson.Row.ItemArray[10].ToString(), true, winBirthDate.TimeSend, winBirthDate.DayAndYesterDay, null, false));

                                    }
                                }
                            }

                            else
                            {

                                // When the start key is not lower than the end key, the bounds are
                                // swapped: this matches birthdays from DateEnd up to DateStart.
                                // For start 0410 and end 0321, 0401 matches.
                                db = PHM(AsanPath).Where(p => UInt64.Parse(p.BirthDate.ToString()) != 0 && UInt64.Parse(p.BirthDate.ToString().Substring(2)) <= UInt64.Parse(DateStart) && UInt64.Parse(p.BirthDate.ToString().Substring(2)) >= UInt64.Parse(DateEnd) && p.BirthDate.ToString().Length == 6)
                                  .GroupJoin(Persons(AsanPath), p => p.Code,
                                  q => q.Code,
                                  (p, gj) => new { p, gj }
                                  ).SelectMany(
                                  a => a.gj.DefaultIfEmpty(),
                                  (a, subgj) => new csReplaceMessage
                                  {
                                      CustomerName = subgj == null ? "" : subgj.Name,
                                      Code = subgj == null ? "" : subgj.Code.ToString(),
                                      Tell = subgj == null ? "" : subgj.Tell,
                                      Mab = subgj == null ? "" : subgj.Mab.ToString(),
                                      Jens = subgj == null ? 0 : subgj.Gender,
                                      Mobile = a.p.Mobile,
                                      Tell2 = a.p.Tell2,
                                      BirthDate = new DateTime(Convert.ToInt32("13" + a.p.BirthDate.ToString().Substring(0, 2)), Convert.ToInt32(a.p.BirthDate.ToString().Substring(2, 2)), Convert.ToInt32(a.p.BirthDate.ToString().Substring(4, 2)), new System.Globalization.PersianCalendar()).ToString("yyyy" + uiSepDate + "MM" + uiSepDate + "dd hh" + uiSepTime + "mm tt"),
                                      BirthDateBool = true,
                                      SendTime = winBirthDate.TimeSend,
                                      DayAndYesterDay = winBirthDate.DayAndYesterDay
                                  }).ToList();
                                // The Contact pass in the reversed case, using the same column
                                // positions and skip rule as the forward case.
                                foreach (DataRowView dbPerson in dsPerson.Tables["[Contact]"].DefaultView)
                                {
                                    if (dbPerson.Row.ItemArray[10].ToString() != StartCalander.ToString())
                                    {
                                        string month = dbPerson.Row.ItemArray[10].ToString().Substring(5, 2);
                                        string day = dbPerson.Row.ItemArray[10].ToString().Substring(8, 2);
                                        UInt64 date = UInt64.Parse(month + day);
                                        // Swapped bounds, matching the Phm query just above: a
                                        // date passes when it lies between DateEnd and DateStart,
                                        // inclusive.
                                        if (date >= UInt64.Parse(DateEnd) && date <= UInt64.Parse(DateStart))
                                            db.Add(new csReplaceMessage(dbPerson.Row.ItemArray[2].ToString(),
                                                dbPerson.Row.ItemArray[1].ToString(),
                                                dbPerson.Row.ItemArray[8].ToString(), "0", Convert.ToInt32(dbPerson.Row.ItemArray[3]),
                                                dbPerson.Row.ItemArray[6].ToString(),
                                                dbPerson.Row.ItemArray[7].ToString(),
                                                "", "", "", "", "", "", "",
                                                dbPerson.Row.ItemArray[5].ToString(),
                                                dbPerson.Row.ItemArray[11].ToString(),
                                                "", "", "", "", "", "", "", dbPerson.Row.ItemArray[10].ToString(), true, winBirthDate.TimeSend, winBirthDate.DayAndYesterDay, null, false));


                                    }
                                }

                            }
                        }
                        break;
                    // Mode 1 uses Phm rows only, with the same forward or swapped window as mode
                    // 0.
                    case 1:
                        {
                            db.Clear();

                            // Equal start and end keys go to the else branch, where both bounds
                            // are the same number, so only that exact day matches.
                            if (UInt64.Parse(DateStart) < UInt64.Parse(DateEnd))


                            {

                                db = PHM(AsanPath).Where(p => UInt64.Parse(p.BirthDate.ToString()) != 0 && UInt64.Parse(p.BirthDate.ToString().Substring(2)) >= UInt64.Parse(DateStart) && UInt64.Parse(p.BirthDate.ToString().Substring(2)) <= UInt64.Parse(DateEnd) && p.BirthDate.ToString().Length == 6)
                                  .GroupJoin(Persons(AsanPath), p => p.Code,
                                  q => q.Code,
                                  (p, gj) => new { p, gj }
                                  ).SelectMany(
                                  a => a.gj.DefaultIfEmpty(),
                                  (a, subgj) => new csReplaceMessage
                                  {
                                      CustomerName = subgj == null ? "" : subgj.Name,
                                      Code = subgj == null ? "" : subgj.Code.ToString(),
                                      Tell = subgj == null ? "" : subgj.Tell,
                                      Mab = subgj == null ? "" : subgj.Mab.ToString(),
                                      Jens = subgj == null ? 0 : subgj.Gender,
                                      Mobile = a.p.Mobile,
                                      Tell2 = a.p.Tell2,
                                      BirthDate = new DateTime(Convert.ToInt32("13" + a.p.BirthDate.ToString().Substring(0, 2)), Convert.ToInt32(a.p.BirthDate.ToString().Substring(2, 2)), Convert.ToInt32(a.p.BirthDate.ToString().Substring(4, 2)), new System.Globalization.PersianCalendar()).ToString("yyyy" + uiSepDate + "MM" + uiSepDate + "dd hh" + uiSepTime + "mm tt"),
                                      BirthDateBool = true,
                                      SendTime = winBirthDate.TimeSend,
                                      DayAndYesterDay = winBirthDate.DayAndYesterDay
                                  }).ToList();
                            }

                            else
                            {
                                db = PHM(AsanPath).Where(p => UInt64.Parse(p.BirthDate.ToString()) != 0 && UInt64.Parse(p.BirthDate.ToString().Substring(2)) <= UInt64.Parse(DateStart) && UInt64.Parse(p.BirthDate.ToString().Substring(2)) >= UInt64.Parse(DateEnd) && p.BirthDate.ToString().Length == 6)
                                  .GroupJoin(Persons(AsanPath), p => p.Code,
                                  q => q.Code,
                                  (p, gj) => new { p, gj }
                                  ).SelectMany(
                                  a => a.gj.DefaultIfEmpty(),
                                  (a, subgj) => new csReplaceMessage
                                  {
                                      CustomerName = subgj == null ? "" : subgj.Name,
                                      Code = subgj == null ? "" : subgj.Code.ToString(),
                                      Tell = subgj == null ? "" : subgj.Tell,
                                      Mab = subgj == null ? "" : subgj.Mab.ToString(),
                                      Jens = subgj == null ? 0 : subgj.Gender,
                                      Mobile = a.p.Mobile,
                                      Tell2 = a.p.Tell2,
                                      BirthDate = new DateTime(Convert.ToInt32("13" + a.p.BirthDate.ToString().Substring(0, 2)), Convert.ToInt32(a.p.BirthDate.ToString().Substring(2, 2)), Convert.ToInt32(a.p.BirthDate.ToString().Substring(4, 2)), new System.Globalization.PersianCalendar()).ToString("yyyy" + uiSepDate + "MM" + uiSepDate + "dd hh" + uiSepTime + "mm tt"),
                                      BirthDateBool = true,
                                      SendTime = winBirthDate.TimeSend,
                                      DayAndYesterDay = winBirthDate.DayAndYesterDay
                                  }).ToList();
                            }
                        }
                        break;
                    // Mode 2 uses Contact rows only, with the same column positions and the same
                    // forward or swapped comparisons as mode 0.
                    case 2:
                        {
                            db.Clear();
                            // Same order test as the other modes, deciding whether the bounds are
                            // used as given or swapped.
                            if (UInt64.Parse(DateStart) < UInt64.Parse(DateEnd))
                            {

                                foreach (DataRowView dbPerson in dsPerson.Tables["[Contact]"].DefaultView)
                                {
                                    if (dbPerson.Row.ItemArray[10].ToString() != StartCalander.ToString())
                                    {
                                        string month = dbPerson.Row.ItemArray[10].ToString().Substring(5, 2);
                                        string day = dbPerson.Row.ItemArray[10].ToString().Substring(8, 2);
                                        UInt64 date = UInt64.Parse(month + day);
                                        if (date <= UInt64.Parse(DateEnd) && date >= UInt64.Parse(DateStart))
                                            db.Add(new csReplaceMessage(dbPerson.Row.ItemArray[2].ToString(),
                                                dbPerson.Row.ItemArray[1].ToString(),
                                                dbPerson.Row.ItemArray[8].ToString(), "0", Convert.ToInt32(dbPerson.Row.ItemArray[3]),
                                                dbPerson.Row.ItemArray[6].ToString(),
                                                dbPerson.Row.ItemArray[7].ToString(),
                                                "", "", "", "", "", "", "",
                                                dbPerson.Row.ItemArray[5].ToString(),
                                                dbPerson.Row.ItemArray[11].ToString(),
                                                "", "", "", "", "", "", "", dbPerson.Row.ItemArray[10].ToString(), true, winBirthDate.TimeSend, winBirthDate.DayAndYesterDay, null, false));


                                    }
                                }
                            }

                            else
                            {
                                foreach (DataRowView dbPerson in dsPerson.Tables["[Contact]"].DefaultView)
                                {
                                    if (dbPerson.Row.ItemArray[10].ToString() != StartCalander.ToString())
                                    {
                                        string month = dbPerson.Row.ItemArray[10].ToString().Substring(5, 2);
                                        string day = dbPerson.Row.ItemArray[10].ToString().Substring(8, 2);
                                        UInt64 date = UInt64.Parse(month + day);
                                        if (date >= UInt64.Parse(DateEnd) && date <= UInt64.Parse(DateStart))
                                            db.Add(new csReplaceMessage(dbPerson.Row.ItemArray[2].ToString(),
                                                dbPerson.Row.ItemArray[1].ToString(),
                                                dbPerson.Row.ItemArray[8].ToString(), "0", Convert.ToInt32(dbPerson.Row.ItemArray[3]),
                                                dbPerson.Row.ItemArray[6].ToString(),
                                                dbPerson.Row.ItemArray[7].ToString(),
                                                "", "", "", "", "", "", "",
                                                dbPerson.Row.ItemArray[5].ToString(),
                                                dbPerson.Row.ItemArray[11].ToString(),
                                                "", "", "", "", "", "", "", dbPerson.Row.ItemArray[10].ToString(), true, winBirthDate.TimeSend, winBirthDate.DayAndYesterDay, null, false));


                                    }
                                }

                            }


                        }
                        break;
                }
                // db is the list built by the selected case; it is not sorted or de-duplicated.
                return db;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed Fill or a malformed date string, is shown and
                // yields an empty list.
                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<csReplaceMessage>();

            }

        }

        /// <summary>
        /// Like ReturnProductList, but keeps only Rozname rows whose ActionDate date lies in
        /// winProductList's StartDateProduct..EndDateProduct window. It also carries the factor
        /// number and product code forward, and attaches a serial number to each result where one
        /// exists.
        /// </summary>
        public List<csReplaceMessage> RetiurnProductDateList(String AsanPath)
        {
            try
            {
                // The date window compares .Date values on both sides, so times of day are ignored
                // and both ends are inclusive.
                var q = winProductList.ProductCode
                    .Join(Asan.Rozname.GetRozname(AsanPath + "\\").Where(p => p.ActionDate.Date >= winProductList.StartDateProduct.Value.Date && p.ActionDate.Date <= winProductList.EndDateProduct.Value.Date).ToList()
                    , wp => wp, r => r.KalaID.ToString()
                    , (wp, r) => new { wp, r })
                       .Join(Asan.Product.GetProduct(AsanPath + "\\")
                       , a => a.r.KalaID
                       , pro => pro.Code
                       , (a, pro) => new { a, pro })
                       .Join(Persons(AsanPath + "\\"), a => a.a.r.PersonID, p => p.Code,
                           (a, p) => new { a, p })
                   .GroupJoin(
                   PHM(AsanPath + "\\"),

a => a.a.a.r.PersonID,
c => c.Code,
(a, gj) => new { a, gj })
.SelectMany(
a => a.gj.DefaultIfEmpty(),
(a, subgj) => new csReplaceMessage()
{
    CustomerName = a.a.p.Name,
    Code = a.a.p.Code.ToString(),
    Tell = a.a.p.Tell,
    Mab = a.a.p.Mab.ToString(),
    Jens = (int)a.a.p.Gender,
    ProductName = a.a.a.pro.Name,
    Mobile = subgj == null ? "" : subgj.Mobile,
    Tell2 = subgj == null ? "" : subgj.Tell2,
    FaxNumber = subgj == null ? "" : subgj.Fax,
    NationalCode = subgj == null ? "" : subgj.NationalCode,
    Email = subgj == null ? "" : subgj.Email,
    PostallCode = subgj == null ? "" : subgj.PostalCode,
    FactorDate = a.a.a.a.r.day == 30 && a.a.a.a.r.Month == 12 ? new DateTime((int)a.a.a.a.r.year, (int)a.a.a.a.r.Month, 29, new System.Globalization.PersianCalendar())
                : a.a.a.a.r.ActionDate,
    FactorNumber = a.a.a.a.r.Factor,
    ProductCode = a.a.a.a.r.KalaID,
});

                // Loaded once, and then consumed by the loop below.
                var getListserial = Asan.SerialNumber_Technical.GetSerialNumber(AsanPath + "\\");

                List<csReplaceMessage> serialDb = new List<csReplaceMessage>();
                // q is enumerated a single time here; every join runs at this point.
                foreach (var item in q.ToList())
                {
                    // Serials are matched on both sale factor number and product code. The
                    // sequence is lazy, so it is re-evaluated against the list's current contents
                    // each time it is used.
                    var serials = getListserial.Where(p => p.SaleFactorNumber == item.FactorNumber && item.ProductCode == p.kalaCode);
                    var Item = new csReplaceMessage()
                    {
                        CustomerName = item.CustomerName,
                        Code = item.Code,
                        Tell = item.Tell,
                        Mab = item.Mab,
                        Jens = item.Jens,
                        Mobile = item.Mobile,
                        Tell2 = item.Tell2,
                        FaxNumber = item.FaxNumber,
                        NationalCode = item.NationalCode,
                        Email = item.Email,
                        PostallCode = item.PostallCode,
                        FactorDate = item.FactorDate,
                        FactorNumber = item.FactorNumber,
                        ProductName = item.ProductName,
                    };
                    // Results without a matching serial are still added; their serialDongle is
                    // simply not set.
                    if (serials.Any())
                    {
                        Item.serialDongle = serials.FirstOrDefault().Serial;
                        // Removing the used serial means the next result with the same factor and
                        // product gets the next serial. For two rows of factor 50 and product 7
                        // with serials A and B, the first gets A and the second gets B.
                        getListserial.Remove(serials.FirstOrDefault());
                    }

                    serialDb.Add(Item);
                }

                // serialDb holds one entry per row of q, in q's order.
                return serialDb;
            }
            catch (Exception ex)
            {
                MessageBox.Show("ارتباط با شبکه قطع می باشد" + ex.Message, "خطا");
                return new List<csReplaceMessage>();

            }
        }
    }




}
