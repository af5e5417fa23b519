/*
 * Shows every customer from ucReportCustomer.LoadCustomers with a check box bound to Active. The
 * select-all box can set them all at once. Send requires a non-blank text and at least one checked
 * customer, and it builds one csWizardMessage per checked customer. It then checks activation and
 * passes the list to winDelayMessage modally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucSendTakSofal.xaml: sends one text to the checked customers of the
    /// CustomerM table through winDelayMessage.
    /// </summary>
    public partial class ucSendTakSofal : UserControl
    {
        /// <summary>
        /// Its items' Active flags are the checks the send reads.
        /// </summary>
        List<csContact> customerList = new List<csContact>();

        public ucSendTakSofal()
        {
            InitializeComponent();
        }

        private void lstCustomer_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                customerList = ucReportCustomer.LoadCustomers();
                lstCustomer.ItemsSource = null;
                lstCustomer.ItemsSource = customerList;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void chkAll_Checked_1(object sender, RoutedEventArgs e)
        {
            foreach (csContact item in customerList)
            {
                // Every row takes the select-all box's current state.
                item.Active = chkAll.IsChecked == true;
            }
            // csContact does not notify, so the list is rebound to show the new checks.
            lstCustomer.ItemsSource = null;
            lstCustomer.ItemsSource = customerList;
        }

        private void btnSend_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // A blank message stops before any list is built.
                if (txtMessage.Text.Trim() == "")
                {
                    MessageBox.Show("لطفا متن پیام را وارد نمایید");
                    return;
                }
                // Because ToList runs the Select once in list order, Row counts only checked
                // customers: checking the 2nd and 5th customers gives them rows 1 and 2.
                int c = 0;
                List<csWizardMessage> lstSelect = customerList.Where(p => p.Active).Select(p => new csWizardMessage()
                {
                    Id = p.id,
                    Name = p.fullname,
                    Mob = p.mob1,
                    Mob2 = p.mob2,
                    Tell = p.tell,
                    MessageText = txtMessage.Text,
                    Row = ++c,
                    BirthDate = "0"
                }).ToList();
                if (lstSelect.Count == 0)
                {
                    MessageBox.Show("لطفا مشتریان را انتخاب نمایید");
                    return;
                }
                // Activation is checked only after a non-empty list is built. On failure, the
                // register dialog opens and nothing is sent.
                if (!csValidateRegister.ValidateActive())
                {
                    MessageBox.Show("کد فعال سازی معتبر نمی باشد", "خطاً");
                    winRegister frmwinRegister = new winRegister(false);
                    frmwinRegister.ShowDialog();
                    return;
                }
                // Every item in the list is passed on, since it holds only checked customers.
                winDelayMessage _win = new winDelayMessage(lstSelect);
                _win.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }
    }
}
