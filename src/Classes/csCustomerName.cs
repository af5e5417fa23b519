/*
 * Looks up one customer by the phone number of an incoming msgSMS and records received messages.
 * CustomerDetailClasses first searches the records from Asan.Phm.Get_phm by Mobile or Tell2 and
 * falls back to Asan.Persons by Tell, then joins the two sources on Code to fill a
 * csReplaceMessage. It returns an empty csReplaceMessage when nothing matches or anything throws.
 * SaveReciveMessage inserts one row into AllMesageRecive through an OleDb connection held by the
 * instance.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;
namespace SendMessageProject.Classes
{
    public class csCustomerName
    {
        public csReplaceMessage CustomerDetailClasses(msgSMS Message, string Path)
        {
            try
            {
                csReplaceMessage _cs = new csReplaceMessage();
                // Matching is exact string equality, so the number must be written the same way in
                // both places, and the first match wins. A backslash is appended to Path for every
                // lookup.
                Asan.Phm getp = Asan.Phm.Get_phm(Path + "\\").Where(w => w.Mobile == Message.Mobile || w.Tell2 == Message.Mobile).FirstOrDefault();
                if (getp != null)
                {
                    Asan.Persons getPersons = Asan.Persons.GetPersons(Path + "\\").Where(w => w.Code == getp.Code).FirstOrDefault();
                    // If the Phm record has no Persons row with the same Code, _cs stays the empty
                    // object created above.
                    if (getPersons != null)
                    {
                        _cs = new csReplaceMessage
                        {
                            CustomerName = getPersons.Name,
                            Code = getPersons.Code.ToString(),
                            Tell = getPersons.Tell,
                            Mab = getPersons.Mab.ToString(),
                            Jens = getPersons.Gender,
                            Mobile = getp.Mobile,
                            Tell2 = getp.Tell2,
                            FaxNumber = getp.Fax,
                            NationalCode = getp.NationalCode,
                            Email = getp.Email,
                            PostallCode = getp.PostalCode
                        };
                    }
                }
                else
                {
                    // Fallback path: the Persons Tell field is compared with the message number,
                    // and the Phm record, when found, only supplies the contact fields, each left
                    // empty when it is missing.
                    Asan.Persons CustomerDetail = Asan.Persons.GetPersons(Path + "\\").Where(w => w.Tell == Message.Mobile).FirstOrDefault();
                    if (CustomerDetail != null)
                    {
                        Asan.Phm Personel = Asan.Phm.Get_phm(Path + "\\").Where(w => w.Code == CustomerDetail.Code).FirstOrDefault();

                        _cs = new csReplaceMessage
                        {
                            CustomerName = CustomerDetail.Name,
                            Code = CustomerDetail.Code.ToString(),
                            Tell = CustomerDetail.Tell,
                            Mab = CustomerDetail.Mab.ToString(),
                            Jens = CustomerDetail.Gender,
                            Mobile = Personel == null ? "" : Personel.Mobile,
                            Tell2 = Personel == null ? "" : Personel.Tell2,
                            FaxNumber = Personel == null ? "" : Personel.Fax.ToString(),
                            NationalCode = Personel == null ? "" : Personel.NationalCode.ToString(),
                            Email = Personel == null ? "" : Personel.Email,
                            PostallCode = Personel == null ? "" : Personel.PostalCode
                        };
                    }
                }

                return _cs;
            }
            catch (Exception s)
            {
                // Any failure, including a failure to read either source, yields an empty object
                // rather than an exception.
                return new csReplaceMessage();
            }
        }

        /// <summary>
        /// One connection per instance, reused by every SaveReciveMessage call; each call opens and
        /// closes it.
        /// </summary>
        OleDbConnection con = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);
        public void SaveReciveMessage(string CodePayGiri, string MessageText, string Mobile, string Date, string Time, string SenderName,string User)
        {
            try
            {

                OleDbCommand com = new OleDbCommand("Insert into AllMesageRecive([MessageText],[CodePaygiri],[User],[SenderName],[SenderNumber],[DateRecive],[TimeRecive]) values (@mt,@cp,@u,@sn,@snu,@dr,@tr) ", con);
                con.Open();
                // OleDb binds parameters by position, not by name, so these additions must stay in
                // the order of the placeholders in the SQL above. The Mobile argument lands in
                // SenderNumber, and Date and Time are stored as the strings passed.
                com.Parameters.AddWithValue("mt", MessageText);
                com.Parameters.AddWithValue("cp", CodePayGiri);
                com.Parameters.AddWithValue("u", User);
                com.Parameters.AddWithValue("sn", SenderName);
                com.Parameters.AddWithValue("snu", Mobile);
                com.Parameters.AddWithValue("dr", Date);
                com.Parameters.AddWithValue("tr", Time);
                com.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception s)
            {
                // The connection is closed on failure too, so the next call can open it again; the
                // error is shown in a message box and not rethrown.
                con.Close();
                MessageBox.Show(s.Message, "خطا");

            }
        }
    }
}
