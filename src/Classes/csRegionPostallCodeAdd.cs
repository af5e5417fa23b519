/*
 * Builds a fixed, in-code table of postal-code records, where each csRegionPostallCodeAdd object
 * holds three strings: a postal code, a Persian-script region label and a digit-only ActiveNumber.
 * The class is both the record type and its own factory. AddRegion can be called on any instance,
 * even one made with the parameterless constructor, and returns the whole table as a new list. No
 * static or instance state is shared between calls, so each call gives an independent list of 443
 * fresh objects in ascending postal-code order. If anything throws while the list is built, the
 * method returns an empty list instead of passing the exception on.
 */
using System;
using System.Collections.Generic;

namespace SendMessageProject.Classes
{
    /// <summary>
    /// One instance is one row of the table, with three public, settable string properties. Equals
    /// and GetHashCode are not overridden, so two rows holding the same three strings still compare
    /// as different objects. HashSet or Distinct over these rows removes nothing unless a comparer
    /// is supplied or the comparison is done on the property values. Because every property is
    /// settable, a caller that edits a returned row changes only that list's object. A later
    /// AddRegion call builds new rows from the literals again.
    /// </summary>
    public class csRegionPostallCodeAdd
    {
        /// <summary>
        /// Digit-only text. Every entry in AddRegion has four characters except the last two, which
        /// have five ("72743" and "75232"). The value is not unique: "1339" occurs twice. Any code
        /// that treats it as a key must decide which of the two rows wins. No shown value starts
        /// with zero, so int.Parse keeps every digit.
        /// </summary>
        public string PostallCode { get; set; }
        /// <summary>
        /// Label text shown beside the code. In AddRegion output it is never null, but many rows
        /// hold an empty string ("") instead of a name. Display and search code should expect blank
        /// labels. The same text can also belong to several codes, for example the rows for 1148
        /// and 1149, so Region cannot be used to find a single row.
        /// </summary>
        public string Region { get; set; }
        /// <summary>
        /// Digit-only text from "36" up to "32522", stored without leading zeros. String comparison
        /// therefore does not follow numeric order. Ordinal comparison puts "837" after "10189"
        /// because '8' is greater than '1', although 837 is smaller. Sorting, filtering or summing
        /// by size must parse first. int.Parse accepts every value shown, and even the sum of all
        /// 443 values stays well inside the int range. Values repeat across rows, for example
        /// "4303" for 1149, 1449 and 1513.
        /// </summary>
        public string ActiveNumber { get; set; }
        /// <summary>
        /// Copies the three arguments into the properties exactly as given, with no trimming,
        /// format check or null check. The order is code, region, number. All three are strings, so
        /// swapping two arguments still compiles and silently produces a wrong row. Every row in
        /// AddRegion is built through this constructor.
        /// </summary>
        public csRegionPostallCodeAdd(string _PostallCode, string _Region, string _ActiveNumber)
        {
            PostallCode = _PostallCode;
            Region = _Region;
            ActiveNumber = _ActiveNumber;
        }
        /// <summary>
        /// Leaves all three properties null. It allows a throwaway instance just to call AddRegion,
        /// for example new csRegionPostallCodeAdd().AddRegion(), or a row filled later through
        /// property setters. Code that reads PostallCode or Region from such an instance must
        /// handle null, unlike rows from AddRegion.
        /// </summary>
        public csRegionPostallCodeAdd() { }
        /// <summary>
        /// Reads no instance member, so the result is the same whichever instance it is called on,
        /// including one whose properties were changed. Each call allocates a new list and 443 new
        /// row objects. The caller owns the returned list and can sort, filter or edit it without
        /// affecting any other call. Callers that need the table often may keep the returned list
        /// rather than calling again, since nothing in the table changes between calls.
        /// </summary>
        public List<csRegionPostallCodeAdd> AddRegion()
        {
            // Every row is added inside this try block, so any exception thrown while the table is
            // built lands in the catch below. The caller then receives an empty list rather than
            // an exception or null. The shown table is never empty, so a Count of zero means the
            // catch path ran. New rows must also go inside the try block, before the return.
            try
            {
                // Rows are appended in the order written and the list is returned in that same
                // order. Sorting, grouping or numbering that depends on position relies on the
                // sequence of the Add calls below.
                List<csRegionPostallCodeAdd> li = new List<csRegionPostallCodeAdd>();
                // Rows are written in ascending postal-code order, grouped by leading digits 11,
                // 13, 14, 15, 16, 17, 18 and 19, with no 12 group, and followed by two five-digit
                // codes. Ordinal string order and numeric order agree here: "1999" sorts before
                // "72743" either way. A binary search on PostallCode over the unsorted result
                // finds a row only while this order holds, so a new row must be inserted at its
                // sorted place. For the repeated "1339" such a search may land on either row.
                li.Add(new csRegionPostallCodeAdd("1113", "حسن آباد", "3314"));
                li.Add(new csRegionPostallCodeAdd("1114", "خرداد غرب - همایون 15", "8353"));
                li.Add(new csRegionPostallCodeAdd("1115", "سعدی جنوب", "3530"));
                li.Add(new csRegionPostallCodeAdd("1116", "ناصر خسرو", "5291"));
                li.Add(new csRegionPostallCodeAdd("1117", "سرچشمه", "3990"));
                // First row with an empty Region. The label is the empty string, not null, so
                // Length, Contains or string concatenation on it do not throw. A filter like r =>
                // r.Region.Length > 0 drops this row and every other unnamed row while keeping
                // their codes out of the result.
                li.Add(new csRegionPostallCodeAdd("1118", "", "2938"));
                li.Add(new csRegionPostallCodeAdd("1119", "امام خمینی سر چشمه", "3059"));
                li.Add(new csRegionPostallCodeAdd("1131", "میدان فردوسی جنوب", "3321"));
                li.Add(new csRegionPostallCodeAdd("1133", "چهار راه ولی عصر - خیابان راضی", "3104"));
                li.Add(new csRegionPostallCodeAdd("1134", "پل حافظ شمال", "2758"));
                li.Add(new csRegionPostallCodeAdd("1135", "جمهوری - سی تیر", "4165"));
                li.Add(new csRegionPostallCodeAdd("1136", "فردوسی - فروغی", "4067"));
                li.Add(new csRegionPostallCodeAdd("1137", "امام خمینی", "3779"));
                li.Add(new csRegionPostallCodeAdd("1139", "بهارستان", "5069"));
                li.Add(new csRegionPostallCodeAdd("1143", "سعدی اکباتان", "6808"));
                li.Add(new csRegionPostallCodeAdd("1144", "لاله زار جنوبی", "8843"));
                li.Add(new csRegionPostallCodeAdd("1145", "لاله زار نو", "7323"));
                li.Add(new csRegionPostallCodeAdd("1146", "ظهیر الاسلام", "4509"));
                li.Add(new csRegionPostallCodeAdd("1147", "هدایت کاشف", "2173"));
                li.Add(new csRegionPostallCodeAdd("1148", "پیچ شمیران - صفی علیشاه", "2030"));
                // Same Region text as the row for 1148 just above, with a different code and
                // ActiveNumber (4303 against 2030). Searching by Region with FirstOrDefault
                // returns the 1148 row and never this one. Grouping by Region puts both rows in
                // one group, whose ActiveNumber sum after parsing is 2030 + 4303 = 6333.
                li.Add(new csRegionPostallCodeAdd("1149", "پیچ شمیران - صفی علیشاه", "4303"));
                li.Add(new csRegionPostallCodeAdd("1153", "امام خمینی مازندران", "3642"));
                li.Add(new csRegionPostallCodeAdd("1154", "شهدا مجاهدین", "4375"));
                li.Add(new csRegionPostallCodeAdd("1157", "بهارستان مردم", "3751"));
                li.Add(new csRegionPostallCodeAdd("1158", "امین حضور", "3448"));
                li.Add(new csRegionPostallCodeAdd("1163", "خیام - سید ناصر الدین", "8034"));
                li.Add(new csRegionPostallCodeAdd("1164", "اعدام", "3363"));
                li.Add(new csRegionPostallCodeAdd("1165", "پانزده خرداد - نوروز خان", "8655"));
                li.Add(new csRegionPostallCodeAdd("1167", "مولوی - صاحب جم", "2143"));
                li.Add(new csRegionPostallCodeAdd("1168", "مولوی - باغ فردوس", "3967"));
                li.Add(new csRegionPostallCodeAdd("1169", "انقلاب ویلا", "3475"));
                li.Add(new csRegionPostallCodeAdd("1173", "خیابان ری", "2636"));
                li.Add(new csRegionPostallCodeAdd("1174", "دولو - 17 شهریور", "2261"));
                li.Add(new csRegionPostallCodeAdd("1175", "ری - قیام", "4064"));
                // This Region text appears again later for code 1794, far from this row. A lookup
                // by label that stops at the first match returns this row for 1176. Only scanning
                // the whole list finds both.
                li.Add(new csRegionPostallCodeAdd("1176", "میدان خراسان", "3577"));
                li.Add(new csRegionPostallCodeAdd("1177", "خراسان - فرج اللهی", "2450"));
                li.Add(new csRegionPostallCodeAdd("1178", "انیستیتو پاستور", "4488"));
                li.Add(new csRegionPostallCodeAdd("1179", "", "2664"));
                li.Add(new csRegionPostallCodeAdd("1183", "شوش شرقی", "4591"));
                li.Add(new csRegionPostallCodeAdd("1184", "", "3482"));
                li.Add(new csRegionPostallCodeAdd("1185", "", "1941"));
                li.Add(new csRegionPostallCodeAdd("1186", "", "1812"));
                li.Add(new csRegionPostallCodeAdd("1187", "بعثت - بخارایی", "3542"));
                li.Add(new csRegionPostallCodeAdd("1188", "", "1288"));
                // Shortest ActiveNumber so far, with three digits. For example, an ordinal
                // OrderBy(r => r.ActiveNumber) places this "837" after "10189" from the 1318 row.
                // OrderBy(r => int.Parse(r.ActiveNumber)) places it before. Any ranking of rows by
                // this value needs the parse.
                li.Add(new csRegionPostallCodeAdd("1189", "شوش غربی", "837"));
                li.Add(new csRegionPostallCodeAdd("1191", "وحدت اسلامی", "5756"));
                li.Add(new csRegionPostallCodeAdd("1193", "وحدت ابوسعید", "6110"));
                li.Add(new csRegionPostallCodeAdd("1194", "", "3945"));
                li.Add(new csRegionPostallCodeAdd("1195", "مولوی", "3955"));
                li.Add(new csRegionPostallCodeAdd("1196", "میدان راه آهن - ولیعصر", "8127"));
                li.Add(new csRegionPostallCodeAdd("1197", "", "5468"));
                li.Add(new csRegionPostallCodeAdd("1198", "", "1869"));
                li.Add(new csRegionPostallCodeAdd("1199", "", "4574"));
                li.Add(new csRegionPostallCodeAdd("1311", "جمهوری باستان", "6662"));
                li.Add(new csRegionPostallCodeAdd("1313", "آزادی - جمالزاده جنوبی", "5647"));
                li.Add(new csRegionPostallCodeAdd("1314", "انقلاب فخر راضی", "5265"));
                li.Add(new csRegionPostallCodeAdd("1315", "فلسطین جنوبی", "7035"));
                li.Add(new csRegionPostallCodeAdd("1316", "ابوریحان و فلسطین شمالی", "8146"));
                li.Add(new csRegionPostallCodeAdd("1317", "حر به سمت جنوب", "6608"));
                // First ActiveNumber with five digits, "10189". From here on, four- and five-digit
                // values are mixed. A width-based check such as Length == 4 splits rows by digit
                // count, not by size: "9995" for 75232 would pass and this "10189" would not.
                li.Add(new csRegionPostallCodeAdd("1318", "آذربایجان", "10189"));
                li.Add(new csRegionPostallCodeAdd("1319", "آذربایجان - اسکندری جنوبی", "6980"));
                li.Add(new csRegionPostallCodeAdd("1333", "غفاری مخصوص", "7652"));
                li.Add(new csRegionPostallCodeAdd("1334", "امیریه پل امیر بهادر", "6213"));
                li.Add(new csRegionPostallCodeAdd("1335", "م قزوین", "5116"));
                li.Add(new csRegionPostallCodeAdd("1336", "", "644"));
                li.Add(new csRegionPostallCodeAdd("1337", "", "3779"));
                li.Add(new csRegionPostallCodeAdd("1338", "رازی هلال احمر", "6074"));
                li.Add(new csRegionPostallCodeAdd("1339", "میدان راه آهن ابتدای ولیعصر", "5928"));
                // Second row with code "1339". It repeats the previous row's code and ActiveNumber
                // 5928, with a different Region. ToDictionary(r => r.PostallCode) throws
                // ArgumentException on this pair. FirstOrDefault by code returns the previous row.
                // A per-code total of parsed ActiveNumber values counts 5928 twice, giving 11856
                // for "1339". This is the only repeated code in the table, so 443 rows carry 442
                // distinct codes.
                li.Add(new csRegionPostallCodeAdd("1339", "شریعتی - مطهری", "5928"));
                li.Add(new csRegionPostallCodeAdd("1343", "آزادی - دانشگاه شریف", "6667"));
                li.Add(new csRegionPostallCodeAdd("1344", "", "8101"));
                li.Add(new csRegionPostallCodeAdd("1345", "سلیمان شمالی", "12840"));
                li.Add(new csRegionPostallCodeAdd("1346", "ابتدای خوش", "17223"));
                li.Add(new csRegionPostallCodeAdd("1347", "کارون", "11693"));
                li.Add(new csRegionPostallCodeAdd("1348", "جیحون - ابتدای هاشمی", "16040"));
                li.Add(new csRegionPostallCodeAdd("1349", "دستغیب و هاشمی", "17164"));
                li.Add(new csRegionPostallCodeAdd("1353", "بلوار نواب صفوی", "12213"));
                li.Add(new csRegionPostallCodeAdd("1354", "سه راه سلسبیل", "10478"));
                li.Add(new csRegionPostallCodeAdd("1355", "خیابان قزوین جاده مخصوص", "7144"));
                li.Add(new csRegionPostallCodeAdd("1356", "حسام الدین", "8424"));
                li.Add(new csRegionPostallCodeAdd("1357", "خیابان قزوین - خیابان 16 م", "10166"));
                li.Add(new csRegionPostallCodeAdd("1358", "سه راه یاوه", "11839"));
                li.Add(new csRegionPostallCodeAdd("1359", "دوراه قپان", "14382"));
                li.Add(new csRegionPostallCodeAdd("1363", "م بهارستان به سمت جنوب", "9588"));
                li.Add(new csRegionPostallCodeAdd("1364", "م فلاح 20 متری ابوذر", "6615"));
                li.Add(new csRegionPostallCodeAdd("1365", "جوادیه", "1365"));
                li.Add(new csRegionPostallCodeAdd("1366", "ابوذر 20 متری ابوذر", "15020"));
                li.Add(new csRegionPostallCodeAdd("1367", "", "5785"));
                li.Add(new csRegionPostallCodeAdd("1368", "", "3979"));
                li.Add(new csRegionPostallCodeAdd("1369", "", "10856"));
                li.Add(new csRegionPostallCodeAdd("1373", "شهرک ولیعصر", "24835"));
                li.Add(new csRegionPostallCodeAdd("1374", "سه راه آذری میدان حسن آباد", "10235"));
                li.Add(new csRegionPostallCodeAdd("1375", "کیلومتر 4 جاده ساوه پاسگاه", "6910"));
                li.Add(new csRegionPostallCodeAdd("1376", "خیابان یافت آباد", "14794"));
                li.Add(new csRegionPostallCodeAdd("1377", "", "13122"));
                li.Add(new csRegionPostallCodeAdd("1378", "", "11333"));
                li.Add(new csRegionPostallCodeAdd("1379", "", "2496"));
                li.Add(new csRegionPostallCodeAdd("1381", "سه راه آذری 20 متری شمشیر", "13945"));
                li.Add(new csRegionPostallCodeAdd("1383", "آیت الله کاشانی ابتدای خی", "11076"));
                li.Add(new csRegionPostallCodeAdd("1384", "", "16662"));
                li.Add(new csRegionPostallCodeAdd("1385", "روبروی پایگاه یکم شکاری", "10938"));
                li.Add(new csRegionPostallCodeAdd("1386", "", "7856"));
                li.Add(new csRegionPostallCodeAdd("1387", "تهرانسر - بلوار لاله", "22620"));
                li.Add(new csRegionPostallCodeAdd("1388", "تهرانسر غربی", "434"));
                li.Add(new csRegionPostallCodeAdd("1389", "جاده مخصوص کیلومتر 14", "15545"));
                li.Add(new csRegionPostallCodeAdd("1393", "", "9812"));
                li.Add(new csRegionPostallCodeAdd("1394", "", "10610"));
                li.Add(new csRegionPostallCodeAdd("1395", "", "8157"));
                li.Add(new csRegionPostallCodeAdd("1396", "شهرک اکباتان", "8086"));
                li.Add(new csRegionPostallCodeAdd("1397", "", "3332"));
                li.Add(new csRegionPostallCodeAdd("1398", "جاده مخصوص کیلومتر 5", "4257"));
                li.Add(new csRegionPostallCodeAdd("1399", "", "745"));
                li.Add(new csRegionPostallCodeAdd("1413", "کارگر شمالی", "9647"));
                li.Add(new csRegionPostallCodeAdd("1414", "فاطمی جهاد", "6524"));
                li.Add(new csRegionPostallCodeAdd("1415", "میدان ولیعصر", "14748"));
                li.Add(new csRegionPostallCodeAdd("1416", "چهارراه بزرگ ولیعصر", "8996"));
                li.Add(new csRegionPostallCodeAdd("1417", "کشاورز پارک لاله", "3046"));
                li.Add(new csRegionPostallCodeAdd("1418", "میدان انقلاب - فرصت", "9324"));
                li.Add(new csRegionPostallCodeAdd("1419", "کشاورز - جمال زاده", "10284"));
                li.Add(new csRegionPostallCodeAdd("1431", "فاطمی گمنام", "16315"));
                li.Add(new csRegionPostallCodeAdd("1433", "ولیعصر - فتحی شقایق", "8030"));
                li.Add(new csRegionPostallCodeAdd("1434", "توانیر", "11209"));
                li.Add(new csRegionPostallCodeAdd("1435", "شیراز جنوبی", "10371"));
                li.Add(new csRegionPostallCodeAdd("1436", "سید جمال الدین", "9747"));
                li.Add(new csRegionPostallCodeAdd("1437", "شیخ بهایی - ایران شمالی", "9822"));
                li.Add(new csRegionPostallCodeAdd("1438", "امیر آباد شمالی", "9375"));
                li.Add(new csRegionPostallCodeAdd("1439", "کارگر - آل احمد", "8712"));
                li.Add(new csRegionPostallCodeAdd("1441", "ستارخان", "6814"));
                li.Add(new csRegionPostallCodeAdd("1443", "شهر آرا", "6799"));
                li.Add(new csRegionPostallCodeAdd("1444", "تهران ویلا غرب", "10859"));
                li.Add(new csRegionPostallCodeAdd("1445", "شهر آرا 2", "8134"));
                li.Add(new csRegionPostallCodeAdd("1446", "جنوب گیشا", "6528"));
                li.Add(new csRegionPostallCodeAdd("1447", "", "11674"));
                li.Add(new csRegionPostallCodeAdd("1448", "گیشا چهاردهم", "7478"));
                li.Add(new csRegionPostallCodeAdd("1449", "همت چمران", "4303"));
                li.Add(new csRegionPostallCodeAdd("1451", "فلکه صادقیه", "24853"));
                li.Add(new csRegionPostallCodeAdd("1453", "", "8459"));
                li.Add(new csRegionPostallCodeAdd("1454", "پل ستار خان", "10609"));
                li.Add(new csRegionPostallCodeAdd("1455", "ستار خان حبیب الهی", "14479"));
                li.Add(new csRegionPostallCodeAdd("1456", "ستارخان شادمان", "11920"));
                li.Add(new csRegionPostallCodeAdd("1457", "خوش", "13299"));
                li.Add(new csRegionPostallCodeAdd("1458", "آزادی معین", "8917"));
                li.Add(new csRegionPostallCodeAdd("1459", "آزادی حبیب الهی", "8260"));
                li.Add(new csRegionPostallCodeAdd("1461", "فلکه دوم صادقیه اشرفی", "16254"));
                li.Add(new csRegionPostallCodeAdd("1463", "", "16850"));
                li.Add(new csRegionPostallCodeAdd("1464", "مرزداران", "14087"));
                li.Add(new csRegionPostallCodeAdd("1465", "شهرک غرب ایران زمین", "11290"));
                li.Add(new csRegionPostallCodeAdd("1466", "شهرک غرب هرمزان", "20032"));
                li.Add(new csRegionPostallCodeAdd("1467", "شهرک غرب فاز 5", "15522"));
                li.Add(new csRegionPostallCodeAdd("1468", "فرحزادی ارغوان", "13179"));
                li.Add(new csRegionPostallCodeAdd("1469", "پونک", "18813"));
                li.Add(new csRegionPostallCodeAdd("1471", "کاشانی - ستاری", "27581"));
                // Largest ActiveNumber in the table, "32522". Its Region text is stored with two
                // spaces inside it, exactly as written. An exact or ordinal comparison against a
                // label with a single space does not match this row unless both sides are
                // normalised first.
                li.Add(new csRegionPostallCodeAdd("1473", "اشرفی - 22  بهمن", "32522"));
                li.Add(new csRegionPostallCodeAdd("1474", "جنت آباد جنوبی", "22866"));
                li.Add(new csRegionPostallCodeAdd("1475", "جنت آباد شمالی", "24229"));
                li.Add(new csRegionPostallCodeAdd("1476", "سردار جنگل", "28880"));
                li.Add(new csRegionPostallCodeAdd("1477", "سیمون بولیوار", "26006"));
                li.Add(new csRegionPostallCodeAdd("1478", "شهران", "20600"));
                // Small value paired with an empty label. Rows with blank Region also span the
                // full range of ActiveNumber values, from "133" here to "16662" for 1384. Dropping
                // unnamed rows changes totals and rankings computed over ActiveNumber.
                li.Add(new csRegionPostallCodeAdd("1479", "", "133"));
                li.Add(new csRegionPostallCodeAdd("1481", "فلکه دوم آریا شهر", "29541"));
                li.Add(new csRegionPostallCodeAdd("1483", "بلوار فردوس", "29643"));
                li.Add(new csRegionPostallCodeAdd("1484", "استادیوم آزادی", "13589"));
                li.Add(new csRegionPostallCodeAdd("1485", "شهر زیبا", "7134"));
                li.Add(new csRegionPostallCodeAdd("1486", "شهر زیبا بلوار تعاون", "8502"));
                li.Add(new csRegionPostallCodeAdd("1487", "بلوار تعاون - شهر زیبا", "14651"));
                li.Add(new csRegionPostallCodeAdd("1488", "کن", "5961"));
                li.Add(new csRegionPostallCodeAdd("1489", "دهکده المپیک", "4986"));
                li.Add(new csRegionPostallCodeAdd("1491", "", "169"));
                li.Add(new csRegionPostallCodeAdd("1493", "اکباتان فاز 1", "5110"));
                li.Add(new csRegionPostallCodeAdd("1494", "شهرک راه آهن", "14514"));
                li.Add(new csRegionPostallCodeAdd("1495", "ایران خودرو", "2190"));
                li.Add(new csRegionPostallCodeAdd("1496", "پیکان شهر", "2580"));
                li.Add(new csRegionPostallCodeAdd("1497", "شهرک پژوهش", "990"));
                li.Add(new csRegionPostallCodeAdd("1498", "", "2467"));
                li.Add(new csRegionPostallCodeAdd("1499", "", "51"));
                li.Add(new csRegionPostallCodeAdd("1513", "بخارست", "4303"));
                li.Add(new csRegionPostallCodeAdd("1514", "", "3775"));
                li.Add(new csRegionPostallCodeAdd("1515", "آرژانتین - بیهقی", "677"));
                li.Add(new csRegionPostallCodeAdd("1516", "الوند", "3906"));
                li.Add(new csRegionPostallCodeAdd("1517", "آرژانتین آفریقا", "5432"));
                li.Add(new csRegionPostallCodeAdd("1518", "چهارراه جهان کودک", "2357"));
                li.Add(new csRegionPostallCodeAdd("1519", "طالقانی - ولیعصر", "198"));
                li.Add(new csRegionPostallCodeAdd("1533", "خرمشهر - عشقیار", "7983"));
                li.Add(new csRegionPostallCodeAdd("1534", "", "144"));
                li.Add(new csRegionPostallCodeAdd("1536", "", "49"));
                li.Add(new csRegionPostallCodeAdd("1537", "", "73"));
                // Smallest ActiveNumber in the table, "36", in a run of consecutive rows (1534 to
                // 1538) that all have empty labels. The code sequence skips 1535. A lookup for
                // "1535" finds no row, and FirstOrDefault returns null for it.
                li.Add(new csRegionPostallCodeAdd("1538", "", "36"));
                li.Add(new csRegionPostallCodeAdd("1543", "سید خندان - مجتبایی", "4546"));
                li.Add(new csRegionPostallCodeAdd("1544", "شریعتی - کتابی", "1132"));
                li.Add(new csRegionPostallCodeAdd("1545", "میر داماد شاه نظری", "1270"));
                li.Add(new csRegionPostallCodeAdd("1546", "میر داماد وزیری پور", "2623"));
                li.Add(new csRegionPostallCodeAdd("1547", "", "2761"));
                li.Add(new csRegionPostallCodeAdd("1548", "میر داماد رازان", "1797"));
                li.Add(new csRegionPostallCodeAdd("1549", "میرداماد - نفت جنوبی", "1549"));
                li.Add(new csRegionPostallCodeAdd("1553", "سهروردی - خرمشهر", "2298"));
                li.Add(new csRegionPostallCodeAdd("1554", "سهروردی - قندی", "2767"));
                li.Add(new csRegionPostallCodeAdd("1555", "سهروردی - سید خندان", "2768"));
                li.Add(new csRegionPostallCodeAdd("1556", "پل سید خندان - شریعتی - جنوب", "2257"));
                li.Add(new csRegionPostallCodeAdd("1557", "آپادانا - شکوه", "1544"));
                li.Add(new csRegionPostallCodeAdd("1558", "شریعتی - توپ چی", "1836"));
                li.Add(new csRegionPostallCodeAdd("1559", "چهارراه قصر بهشتی", "2428"));
                li.Add(new csRegionPostallCodeAdd("1563", "بهار شمالی - کارگر", "5352"));
                li.Add(new csRegionPostallCodeAdd("1564", "بهار شمالی", "5625"));
                li.Add(new csRegionPostallCodeAdd("1565", "", "3438"));
                li.Add(new csRegionPostallCodeAdd("1566", "ترکمنستان", "7778"));
                li.Add(new csRegionPostallCodeAdd("1567", "مطهری - شریعتی", "2093"));
                li.Add(new csRegionPostallCodeAdd("1568", "زینالی - عباس آباد", "3201"));
                li.Add(new csRegionPostallCodeAdd("1569", "سهروردی - اندیشه", "3794"));
                li.Add(new csRegionPostallCodeAdd("1573", "بهار شمالی فجر الملک", "2771"));
                li.Add(new csRegionPostallCodeAdd("1574", "هفت تیر - مسجد الجواد", "2769"));
                li.Add(new csRegionPostallCodeAdd("1575", "مطهری - فتح", "2640"));
                li.Add(new csRegionPostallCodeAdd("1576", "", "3542"));
                li.Add(new csRegionPostallCodeAdd("1577", "بهشتی - تختی - شمال", "3140"));
                li.Add(new csRegionPostallCodeAdd("1578", "بهشتی - تختی - جنوب", "1601"));
                li.Add(new csRegionPostallCodeAdd("1579", "امیر اتابک", "1615"));
                li.Add(new csRegionPostallCodeAdd("1583", "مفتح شیرودی", "1677"));
                li.Add(new csRegionPostallCodeAdd("1584", "قرنی - کریم خان", "5467"));
                li.Add(new csRegionPostallCodeAdd("1585", "کریم خان - سنائی", "5240"));
                li.Add(new csRegionPostallCodeAdd("1586", "", "5531"));
                li.Add(new csRegionPostallCodeAdd("1587", "مطهری - میرداماد", "6486"));
                li.Add(new csRegionPostallCodeAdd("1588", "قائم مقام", "3037"));
                li.Add(new csRegionPostallCodeAdd("1589", "مطهری جم", "3172"));
                li.Add(new csRegionPostallCodeAdd("1593", "ولیعصر - طالقانی", "5141"));
                li.Add(new csRegionPostallCodeAdd("1594", "ولیعصر - زرتشت", "3826"));
                li.Add(new csRegionPostallCodeAdd("1595", "مطهری - لارستان", "3166"));
                li.Add(new csRegionPostallCodeAdd("1596", "مطهری - میرزای شیرازی", "2685"));
                li.Add(new csRegionPostallCodeAdd("1597", "کریم خان - میرزای شیرازی", "2566"));
                li.Add(new csRegionPostallCodeAdd("1598", "نجات الهی", "6097"));
                li.Add(new csRegionPostallCodeAdd("1599", "طالقانی قرنی", "4089"));
                li.Add(new csRegionPostallCodeAdd("1613", "شریعتی - ملک", "6677"));
                li.Add(new csRegionPostallCodeAdd("1614", "سپاه", "9379"));
                li.Add(new csRegionPostallCodeAdd("1615", "گرگان", "8346"));
                li.Add(new csRegionPostallCodeAdd("1616", "امام حسین - دماوند", "6533"));
                li.Add(new csRegionPostallCodeAdd("1617", "امام حسین - تهران نو", "4755"));
                li.Add(new csRegionPostallCodeAdd("1618", "نامجو - لاغری", "5904"));
                li.Add(new csRegionPostallCodeAdd("1619", "پل چوبی", "6088"));
                li.Add(new csRegionPostallCodeAdd("1633", "مجیدیه", "9541"));
                li.Add(new csRegionPostallCodeAdd("1634", "", "12144"));
                li.Add(new csRegionPostallCodeAdd("1635", "گلبرگ - کرمان", "11899"));
                li.Add(new csRegionPostallCodeAdd("1636", "", "17219"));
                li.Add(new csRegionPostallCodeAdd("1637", "سبلان - شمالی", "13569"));
                li.Add(new csRegionPostallCodeAdd("1638", "خواجه نظام", "7378"));
                li.Add(new csRegionPostallCodeAdd("1643", "", "10848"));
                li.Add(new csRegionPostallCodeAdd("1644", "وحیدیه", "11477"));
                li.Add(new csRegionPostallCodeAdd("1645", "نظام آباد - گلبرگ", "19664"));
                li.Add(new csRegionPostallCodeAdd("1646", "نارمک - آیت", "12021"));
                li.Add(new csRegionPostallCodeAdd("1647", "خاقانی - نارمک", "13580"));
                li.Add(new csRegionPostallCodeAdd("1648", "هفت حوض - مهران پور", "14956"));
                li.Add(new csRegionPostallCodeAdd("1649", "هفت حوض - آیت", "15272"));
                li.Add(new csRegionPostallCodeAdd("1653", "تهران پارس - تیر انداز", "27419"));
                li.Add(new csRegionPostallCodeAdd("1654", "فلکه اول تهران پارس", "16278"));
                li.Add(new csRegionPostallCodeAdd("1655", "بین دوم و سوم", "32136"));
                li.Add(new csRegionPostallCodeAdd("1656", "سوم 169", "27335"));
                li.Add(new csRegionPostallCodeAdd("1657", "جشنواره", "22289"));
                li.Add(new csRegionPostallCodeAdd("1658", "عباس پور", "6481"));
                li.Add(new csRegionPostallCodeAdd("1659", "بلوار نور حکیمیه", "19978"));
                li.Add(new csRegionPostallCodeAdd("1663", "بنی هاشم", "9662"));
                li.Add(new csRegionPostallCodeAdd("1664", "فرخی عراقی", "8261"));
                li.Add(new csRegionPostallCodeAdd("1665", "شمس آباد", "11063"));
                li.Add(new csRegionPostallCodeAdd("1666", "پاسداران - گلستان", "7799"));
                li.Add(new csRegionPostallCodeAdd("1667", "حسن بنا", "7931"));
                li.Add(new csRegionPostallCodeAdd("1668", "حسین آباد", "9722"));
                li.Add(new csRegionPostallCodeAdd("1669", "هروی", "7556"));
                li.Add(new csRegionPostallCodeAdd("1673", "ملت", "7170"));
                li.Add(new csRegionPostallCodeAdd("1674", "هنگام علم و صنعت", "5633"));
                li.Add(new csRegionPostallCodeAdd("1675", "کرمان شمالی", "8107"));
                li.Add(new csRegionPostallCodeAdd("1676", "رسالت مسجد الرسول", "10028"));
                li.Add(new csRegionPostallCodeAdd("1677", "رسالت هنگام", "18152"));
                li.Add(new csRegionPostallCodeAdd("1678", "لویزان - شیان", "11958"));
                li.Add(new csRegionPostallCodeAdd("1679", "بابایی - هنگام لویزان", "200"));
                li.Add(new csRegionPostallCodeAdd("1683", "نارمک - علم وصنعت", "6470"));
                li.Add(new csRegionPostallCodeAdd("1684", "دانشگاه غلم و صنعت", "7712"));
                li.Add(new csRegionPostallCodeAdd("1685", "", "9861"));
                li.Add(new csRegionPostallCodeAdd("1686", "خیابان آبعلی - خیابان سازم", "10206"));
                li.Add(new csRegionPostallCodeAdd("1687", "تکاوران", "19502"));
                li.Add(new csRegionPostallCodeAdd("1688", "هنگام کوچه 14", "7816"));
                li.Add(new csRegionPostallCodeAdd("1689", "قنات کوثر", "15504"));
                li.Add(new csRegionPostallCodeAdd("1694", "امام علی - پروین", "2434"));
                li.Add(new csRegionPostallCodeAdd("1695", "", "1356"));
                li.Add(new csRegionPostallCodeAdd("1696", "ازگل - جنوب", "3228"));
                li.Add(new csRegionPostallCodeAdd("1697", "", "75"));
                li.Add(new csRegionPostallCodeAdd("1698", "دانشگاه امام حسین", "5537"));
                li.Add(new csRegionPostallCodeAdd("1713", "", "5461"));
                li.Add(new csRegionPostallCodeAdd("1714", "شهدا شمال پرواز", "5201"));
                li.Add(new csRegionPostallCodeAdd("1715", "", "4525"));
                li.Add(new csRegionPostallCodeAdd("1716", "چهار صد دستگاه", "2589"));
                li.Add(new csRegionPostallCodeAdd("1717", "پیروزی عزیزی", "4080"));
                li.Add(new csRegionPostallCodeAdd("1718", "شهدا شکوفه", "3346"));
                li.Add(new csRegionPostallCodeAdd("1719", "پیروزی نور صالحی", "5310"));
                li.Add(new csRegionPostallCodeAdd("1733", "تهران نو", "4119"));
                li.Add(new csRegionPostallCodeAdd("1734", "پیروزی - ششم - نیروی هوایی", "5643"));
                li.Add(new csRegionPostallCodeAdd("1735", "", "7326"));
                li.Add(new csRegionPostallCodeAdd("1736", "چهارراه کوکا - دهقان", "7703"));
                li.Add(new csRegionPostallCodeAdd("1737", "نیروی هوایی خیابان چهارم", "4263"));
                li.Add(new csRegionPostallCodeAdd("1738", "نیروی هوایی چهار گوش", "5591"));
                li.Add(new csRegionPostallCodeAdd("1739", "کلاهدوز", "4633"));
                li.Add(new csRegionPostallCodeAdd("1743", "میدان امامت - ابوریحان", "9382"));
                li.Add(new csRegionPostallCodeAdd("1744", "فلکه اطلاعات", "7571"));
                li.Add(new csRegionPostallCodeAdd("1745", "خاقانی", "4841"));
                li.Add(new csRegionPostallCodeAdd("1746", "", "1160"));
                li.Add(new csRegionPostallCodeAdd("1747", "نیروی هوایی مهر آور", "4938"));
                li.Add(new csRegionPostallCodeAdd("1748", "نیروی هوایی", "6366"));
                li.Add(new csRegionPostallCodeAdd("1749", "پارک پیروزی", "4065"));
                // The 17xx rows jump from 1749 to 1764 with no 175x codes. Any loop that builds
                // codes by counting from 1713 upward must treat a missing row as normal rather
                // than as an error.
                li.Add(new csRegionPostallCodeAdd("1764", "سر آسیاب", "16177"));
                li.Add(new csRegionPostallCodeAdd("1765", "کوکا - جعفر نژاد", "18887"));
                li.Add(new csRegionPostallCodeAdd("1766", "نبرد - پرستار جنوبی", "30195"));
                li.Add(new csRegionPostallCodeAdd("1767", "نبرد - سلطانیه", "25834"));
                li.Add(new csRegionPostallCodeAdd("1768", "محلاتی عارف شمالی", "6179"));
                li.Add(new csRegionPostallCodeAdd("1769", "محلاتی - حاج نوروزی", "7374"));
                li.Add(new csRegionPostallCodeAdd("1773", "پل آهنگ 17 شهریور", "5981"));
                li.Add(new csRegionPostallCodeAdd("1774", "محلاتی کیانی", "6689"));
                li.Add(new csRegionPostallCodeAdd("1775", "", "6372"));
                li.Add(new csRegionPostallCodeAdd("1776", "", "6740"));
                li.Add(new csRegionPostallCodeAdd("1777", "بلوار ابوذر - پل چهارم", "11680"));
                li.Add(new csRegionPostallCodeAdd("1778", "", "10449"));
                li.Add(new csRegionPostallCodeAdd("1779", "خاوران سه راه افسریه", "12266"));
                li.Add(new csRegionPostallCodeAdd("1783", "", "11435"));
                li.Add(new csRegionPostallCodeAdd("1784", "مسعودیه", "11724"));
                li.Add(new csRegionPostallCodeAdd("1785", "", "11680"));
                li.Add(new csRegionPostallCodeAdd("1786", "", "12589"));
                li.Add(new csRegionPostallCodeAdd("1787", "مسعودیه - مظاهری", "10959"));
                li.Add(new csRegionPostallCodeAdd("1788", "مسعودیه - ابو مسلم", "9529"));
                li.Add(new csRegionPostallCodeAdd("1789", "", "349"));
                li.Add(new csRegionPostallCodeAdd("1793", "", "6360"));
                // Same Region text as the 1176 row. A group-by-label over the whole list joins
                // these two far-apart codes, 1176 and 1794, into one group with parsed
                // ActiveNumber total 3577 + 6974 = 10551.
                li.Add(new csRegionPostallCodeAdd("1794", "میدان خراسان", "6974"));
                li.Add(new csRegionPostallCodeAdd("1795", "خاوران - نفیس", "4119"));
                li.Add(new csRegionPostallCodeAdd("1796", "خاوران نفیس", "4874"));
                li.Add(new csRegionPostallCodeAdd("1797", "خاوران هاشم  آباد", "4624"));
                li.Add(new csRegionPostallCodeAdd("1798", "", "3089"));
                li.Add(new csRegionPostallCodeAdd("1799", "سه راه افسریه", "7446"));
                li.Add(new csRegionPostallCodeAdd("1813", "خیابان نشت - آزادگان - چه", "2963"));
                li.Add(new csRegionPostallCodeAdd("1814", "نازی آباد - رجایی", "5260"));
                li.Add(new csRegionPostallCodeAdd("1815", "نازی آباد - خیابان پارس", "6929"));
                li.Add(new csRegionPostallCodeAdd("1816", "بهمنیار - م وصال", "3058"));
                li.Add(new csRegionPostallCodeAdd("1817", "", "3875"));
                li.Add(new csRegionPostallCodeAdd("1818", "ری - انتهای نازی آباد", "3744"));
                li.Add(new csRegionPostallCodeAdd("1819", "خ شهید بابایی م بازارچه", "6870"));
                li.Add(new csRegionPostallCodeAdd("1833", "شهرک صنعتی شمس آباد", "4161"));
                li.Add(new csRegionPostallCodeAdd("1834", "", "6006"));
                li.Add(new csRegionPostallCodeAdd("1835", "خزانه بخارایی", "6333"));
                li.Add(new csRegionPostallCodeAdd("1836", "فلکه چهارم خزانه م ابریشم", "5430"));
                li.Add(new csRegionPostallCodeAdd("1837", "", "3226"));
                li.Add(new csRegionPostallCodeAdd("1838", "", "5125"));
                li.Add(new csRegionPostallCodeAdd("1839", "خیابان شهید رجایی", "6482"));
                li.Add(new csRegionPostallCodeAdd("1843", "", "7605"));
                li.Add(new csRegionPostallCodeAdd("1844", "", "383"));
                li.Add(new csRegionPostallCodeAdd("1845", "", "5501"));
                li.Add(new csRegionPostallCodeAdd("1846", "", "7282"));
                li.Add(new csRegionPostallCodeAdd("1847", "", "3784"));
                li.Add(new csRegionPostallCodeAdd("1848", "شهرری - خیابان امام حسین", "2330"));
                li.Add(new csRegionPostallCodeAdd("1849", "", "4990"));
                li.Add(new csRegionPostallCodeAdd("1853", "", "10075"));
                li.Add(new csRegionPostallCodeAdd("1854", "شهرک مشیریه", "8560"));
                li.Add(new csRegionPostallCodeAdd("1855", "جاده خاوران - شهرک کاروان", "19631"));
                li.Add(new csRegionPostallCodeAdd("1856", "", "9700"));
                li.Add(new csRegionPostallCodeAdd("1857", "", "9324"));
                li.Add(new csRegionPostallCodeAdd("1858", "کیان شهر - خیابان ابراهیمی", "6502"));
                li.Add(new csRegionPostallCodeAdd("1859", "دولت آباد", "9471"));
                li.Add(new csRegionPostallCodeAdd("1863", "آزادگان - افسریه", "3137"));
                li.Add(new csRegionPostallCodeAdd("1864", "م صفاییه", "6434"));
                li.Add(new csRegionPostallCodeAdd("1865", "", "4910"));
                li.Add(new csRegionPostallCodeAdd("1866", "امین آباد بلوار شهید رستگ", "797"));
                li.Add(new csRegionPostallCodeAdd("1867", "", "1138"));
                li.Add(new csRegionPostallCodeAdd("1868", "قرچک زیبا شهر", "21807"));
                li.Add(new csRegionPostallCodeAdd("1869", "", "5569"));
                li.Add(new csRegionPostallCodeAdd("1873", "", "5691"));
                li.Add(new csRegionPostallCodeAdd("1874", "خیابان هلال احمر", "6359"));
                li.Add(new csRegionPostallCodeAdd("1875", "", "1381"));
                li.Add(new csRegionPostallCodeAdd("1876", "بازار شهر ری", "3185"));
                li.Add(new csRegionPostallCodeAdd("1877", "", "3029"));
                // ActiveNumber "75" also appears for 1697, so equal values across different codes
                // are normal. Sorting by the parsed number gives ties, and their relative order
                // then depends on the sort: OrderBy keeps list order for equal keys, List.Sort
                // does not promise to.
                li.Add(new csRegionPostallCodeAdd("1878", "", "75"));
                li.Add(new csRegionPostallCodeAdd("1879", "", "929"));
                li.Add(new csRegionPostallCodeAdd("1883", "خ اصلی کوی سیزده آبان", "4898"));
                li.Add(new csRegionPostallCodeAdd("1884", "", "1643"));
                li.Add(new csRegionPostallCodeAdd("1885", "", "3453"));
                li.Add(new csRegionPostallCodeAdd("1886", "", "393"));
                li.Add(new csRegionPostallCodeAdd("1887", "", "1965"));
                li.Add(new csRegionPostallCodeAdd("1888", "", "263"));
                li.Add(new csRegionPostallCodeAdd("1889", "", "109"));
                li.Add(new csRegionPostallCodeAdd("1893", "خیابان میعاد", "13507"));
                li.Add(new csRegionPostallCodeAdd("1894", "عبدل آباد شکوفه - خانی آباد", "19185"));
                li.Add(new csRegionPostallCodeAdd("1895", "", "9643"));
                li.Add(new csRegionPostallCodeAdd("1896", "", "2087"));
                li.Add(new csRegionPostallCodeAdd("1897", "", "6300"));
                li.Add(new csRegionPostallCodeAdd("1898", "اتوبان آزادگان میدان جهاد", "767"));
                li.Add(new csRegionPostallCodeAdd("1913", "ظفر آباد", "5308"));
                li.Add(new csRegionPostallCodeAdd("1914", "الهیه", "3109"));
                li.Add(new csRegionPostallCodeAdd("1915", "آفریقا - شنال شرق", "7459"));
                li.Add(new csRegionPostallCodeAdd("1916", "ظفر غرب", "12642"));
                li.Add(new csRegionPostallCodeAdd("1917", "آفریقا - جنوب شرق", "3477"));
                li.Add(new csRegionPostallCodeAdd("1918", "میرداماد - نفت", "4869"));
                li.Add(new csRegionPostallCodeAdd("1919", "ظفر - نفت", "7762"));
                li.Add(new csRegionPostallCodeAdd("1933", "شریعتی اسدی", "5896"));
                li.Add(new csRegionPostallCodeAdd("1934", "شریعتی - رفعت", "6679"));
                li.Add(new csRegionPostallCodeAdd("1935", "دزاشیب", "6641"));
                li.Add(new csRegionPostallCodeAdd("1936", "فرمانیه", "4826"));
                li.Add(new csRegionPostallCodeAdd("1937", "کامرانیه جنوبی", "6454"));
                li.Add(new csRegionPostallCodeAdd("1938", "قیطریه", "10161"));
                li.Add(new csRegionPostallCodeAdd("1939", "دولت شمال غرب", "15999"));
                li.Add(new csRegionPostallCodeAdd("1943", "دولت وارسته", "4178"));
                li.Add(new csRegionPostallCodeAdd("1944", "دولت", "5204"));
                li.Add(new csRegionPostallCodeAdd("1945", "اختیاریه جنوبی", "3902"));
                li.Add(new csRegionPostallCodeAdd("1946", "پاسداران برج سفید", "3736"));
                li.Add(new csRegionPostallCodeAdd("1947", "پاسداران زمرد", "4742"));
                li.Add(new csRegionPostallCodeAdd("1948", "شریعتی - مینا", "5006"));
                li.Add(new csRegionPostallCodeAdd("1949", "یخچال", "5299"));
                li.Add(new csRegionPostallCodeAdd("1953", "پاسداران - نوبنیاد", "4070"));
                li.Add(new csRegionPostallCodeAdd("1954", "پارک نیاوران", "6410"));
                li.Add(new csRegionPostallCodeAdd("1955", "اقدسیه بلوار ارتش", "29185"));
                li.Add(new csRegionPostallCodeAdd("1956", "", "13851"));
                // Region text repeated from the 1936 row. Further labels are shared between
                // neighbouring codes as well, such as the rows for 1976 and 1977. The label is
                // display text and does not identify a row.
                li.Add(new csRegionPostallCodeAdd("1957", "فرمانیه", "9277"));
                li.Add(new csRegionPostallCodeAdd("1958", "پاسداران - بهارستان", "7451"));
                li.Add(new csRegionPostallCodeAdd("1959", "", "7981"));
                li.Add(new csRegionPostallCodeAdd("1963", "پل رومی", "6091"));
                li.Add(new csRegionPostallCodeAdd("1964", "مدرس الهیه", "6229"));
                li.Add(new csRegionPostallCodeAdd("1965", "فرشته", "4307"));
                li.Add(new csRegionPostallCodeAdd("1966", "ولیعصر - پارک ملت شرق", "9036"));
                li.Add(new csRegionPostallCodeAdd("1967", "آفریقا - سایه", "7887"));
                li.Add(new csRegionPostallCodeAdd("1968", "ولیعصر - ظفر", "7673"));
                li.Add(new csRegionPostallCodeAdd("1969", "آفریقا - جهان کودک", "5944"));
                li.Add(new csRegionPostallCodeAdd("1973", "", "2413"));
                li.Add(new csRegionPostallCodeAdd("1974", "تجریش - گلابدره", "2886"));
                li.Add(new csRegionPostallCodeAdd("1975", "نیاوران", "4043"));
                li.Add(new csRegionPostallCodeAdd("1976", "با هنر - یاسر", "1917"));
                li.Add(new csRegionPostallCodeAdd("1977", "با هنر - یاسر", "3503"));
                li.Add(new csRegionPostallCodeAdd("1978", "پور اجتهاد صبوری", "8482"));
                li.Add(new csRegionPostallCodeAdd("1979", "", "3119"));
                li.Add(new csRegionPostallCodeAdd("1983", "اوین دانشجو", "3659"));
                li.Add(new csRegionPostallCodeAdd("1984", "ولنجک - دانشجو", "5474"));
                li.Add(new csRegionPostallCodeAdd("1985", "ولنجک - یمن", "11656"));
                li.Add(new csRegionPostallCodeAdd("1986", "پارک وی", "5333"));
                li.Add(new csRegionPostallCodeAdd("1987", "زعفرانیه - آصف", "6414"));
                li.Add(new csRegionPostallCodeAdd("1988", "ولیعصر - زعفرانیه", "6942"));
                li.Add(new csRegionPostallCodeAdd("1989", "تجریش - غلام جعفری", "3553"));
                li.Add(new csRegionPostallCodeAdd("1993", "ده ونک", "7078"));
                li.Add(new csRegionPostallCodeAdd("1994", "خیابان ونک", "3287"));
                li.Add(new csRegionPostallCodeAdd("1995", "شیخ بهایی - پیروزان", "4384"));
                li.Add(new csRegionPostallCodeAdd("1996", "ولیعصر - جام جم", "3490"));
                li.Add(new csRegionPostallCodeAdd("1997", "سعادت آباد", "21776"));
                li.Add(new csRegionPostallCodeAdd("1998", "سعادت آباد - کاج", "26839"));
                li.Add(new csRegionPostallCodeAdd("1999", "ولیعصر بالاتر از بانک ملت", "1185"));
                // First of two five-digit codes, outside the 11xx–19xx groups above. Code that
                // slices the first two characters to group rows puts this row under "72" and the
                // next under "75", each alone. A fixed four-character substring would shorten
                // these two codes.
                li.Add(new csRegionPostallCodeAdd("72743", "شریف آباد", "578"));
                // Last row; the list is complete after this Add. A new row belongs before the
                // return, in code order. A five-digit code below 72743 would go just before the
                // previous row, and one above 75232 would go here.
                li.Add(new csRegionPostallCodeAdd("75232", "پاکدشت", "9995"));
                // Hands the caller the list built in this call. Nothing else keeps a reference to
                // it, so the caller is its only owner.
                return li;
            }
            catch (Exception)
            {
                // Any exception from the block above ends here and is discarded. The caller gets a
                // new, empty list and no message, type or stack trace. A result with Count zero is
                // the only sign of this path, and the cause cannot be recovered from the return
                // value.
                return new List<csRegionPostallCodeAdd>();
            }
        }

    }
}
