/*
 * A window that lets the user pick an .xls workbook, reads each row of its Sheet1 through the Jet
 * OLE DB provider into a list of text and mobile pairs, and shows that list in a grid. The list
 * and the flag are public so the caller can read them after the window closes; the flag is set
 * only when the add button closes it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Data.OleDb;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winImportExcel.xaml
    /// </summary>
    public partial class winImportExcel : Window
    {
        public List<tempclass> result = new List<tempclass>();


        public bool insertFlag = false;
        public winImportExcel()
        {
            InitializeComponent();
        }

        private void btnLoad_Click(object sender, RoutedEventArgs e)
        {
            // The list is replaced on every click, so a cancelled dialog leaves the grid empty.
            result = new List<winImportExcel.tempclass>();
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();

            dlg.Filter = "(*.xls)|*.xls";


            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                // HDR=Yes treats the sheet's first row as column headers, so it is not returned as
                // data.
                string connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dlg.FileName + ";Extended Properties='Excel 8.0;HDR=Yes;'";


                using (OleDbConnection con = new OleDbConnection(connString))
                {

                    con.Open();

                    OleDbCommand command = new OleDbCommand("select * from [Sheet1$]", con);


                    using (OleDbDataReader dr = command.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // A row with only one column gets empty strings for both fields;
                            // otherwise column 0 becomes text and column 1 mobile.
                            result.Add(new winImportExcel.tempclass
                            {
                                text = dr.FieldCount > 1 ? dr[0].ToString() : "",
                                mobile = dr.FieldCount > 1 ? dr[1].ToString() : ""
                            });
                        }
                    }
                }
            }

            grd1.ItemsSource = null;
            grd1.ItemsSource = result;
            
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            insertFlag = true;
            this.Close();
        }

        public class tempclass
        {
            public string text { get; set; }
            public string mobile { get; set; }

        }
    }
}
