/*
 * A WPF user control that shows one row per recipient message in a list view. It lets the user
 * choose which rows are Active through radio buttons, check boxes, a search box and a start/end
 * row range, then passes the active rows to a sending window. Rows come from a wizard dialog or an
 * Excel import. Most filters and the search read the static MainWindow.lstWizard list, while the
 * view shows whatever list was last assigned to its ItemsSource. Filters only flip each item's
 * Active flag and refresh the view. Edit, report and export act on the list view and its selected
 * row.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using SendMessageProject.Classes;
using System.Data.OleDb;
using System.Text.RegularExpressions;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for ucSendWizardMessage.xaml
    /// </summary>
    public partial class ucSendWizardMessage : UserControl
    {
        public List<csWizardMessage> lstWizardWindow = new List<csWizardMessage>();
        List<SendMessageProject.Classes.csMessage> lstMessage = new List<Classes.csMessage>();
        List<csGroup> listGroupTell = new List<csGroup>();
        /// <summary>
        /// Private copy of the rows built by the Excel import. It is assigned to
        /// MainWindow.lstWizard as well, so both names refer to the same list object after an
        /// import.
        /// </summary>
        List<csWizardMessage> lstWizard = new List<csWizardMessage>();
        public ucSendWizardMessage()
        {
            InitializeComponent();
        }
        public int Row = 0;
        TextBox Path;
        private MainWindow Main;
        /// <summary>
        /// Keeps a reference to the caller's text box rather than its text, so btnNew passes
        /// whatever the box holds at click time. With the parameterless constructor, Path stays
        /// null and btnNew's Path.Text throws; the handler's catch reports it.
        /// </summary>
        public ucSendWizardMessage(TextBox _txtPath)
        {
            InitializeComponent();
            Path = _txtPath;
        }

        int GroupIdPrivateTell = -1; int ReadyGroupId = -1;
        string ProductCode = "";
        /// <summary>
        /// Copied from chkSelectTell just before the sending window opens, so it holds the check
        /// box state at the moment of sending.
        /// </summary>
        public static bool SelectTellChecked = false;

        private void lstWizardMessage_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004001" + exc.Message, "خطا");
            }
        }

        /// <summary>
        /// Opens the wizard modally. When it returns a list, that list is bound to the view and the
        /// filters are reset to "select all".
        /// </summary>
        private void btnNew_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Emptied before the dialog opens, so rows from an earlier run do not stay in the
                // shared list that the filters and search read.
                MainWindow.lstWizard.Clear();
                winWizardMessage form = new winWizardMessage(Path.Text);
                form.ShowDialog();
                if (form.lstWizardWindow != null)
                {
                    // ItemsSource is cleared before it is set again, so the view rebinds even if
                    // the same list instance is assigned.
                    lstWizardMessage.ItemsSource = null;
                    lstWizardMessage.ItemsSource = form.lstWizardWindow;
                    btnSend.IsEnabled = true;
                    // Checking the radio button raises its Checked handler only when its state
                    // changes. That handler marks every displayed row active and clears the three
                    // filter check boxes.
                    rdbSelectAll.IsChecked = true;
                    chkUniqNum.IsChecked = false;
                    chkCustomerMob.IsChecked = false;
                }
                else
                {
                    btnSend.IsEnabled = true;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004002" + exc.Message, "خطا");
            }
        }

        /// <summary>
        /// Marks every row currently in the view as active. This means only the search subset when
        /// a search is applied, not the whole shared list.
        /// </summary>
        private void rdbSelectAll_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // A radio button's Checked event can fire while the XAML is still loading, before
                // the list view field is assigned.
                if (lstWizardMessage != null)
                {
                    if (lstWizardMessage.Items.Count > 0)
                    {
                        foreach (var item in lstWizardMessage.Items)
                        {
                            if (item is csWizardMessage)
                            {
                                (item as csWizardMessage).Active = true;
                            }
                        }
                        btnSend.IsEnabled = true;
                        // Unchecking a box raises its Unchecked handler. That handler calls
                        // UncheckedCheckBox, which runs this radio handler again. The nested run
                        // stops because the boxes are already unchecked by then.
                        chkCustomerMob.IsChecked = false;
                        chkUniqNum.IsChecked = false;
                        chkSelectTell.IsChecked = false;
                        // Redraws the rows so the Active flags changed above become visible.
                        lstWizardMessage.Items.Refresh();
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004003" + exc.Message, "خطا");
            }
        }

        /// <summary>
        /// Deactivates every displayed row. The send button stays enabled, but sending then finds
        /// no active rows and opens nothing.
        /// </summary>
        private void rdbSelectNone_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstWizardMessage != null)
                {
                    foreach (var item in lstWizardMessage.Items)
                    {
                        if (item is csWizardMessage)
                        {
                            if (item is csWizardMessage)
                            {
                                (item as csWizardMessage).Active = false;
                            }
                        }
                    }
                    btnSend.IsEnabled = true;
                    lstWizardMessage.Items.Refresh();
                    chkCustomerMob.IsChecked = false;
                    chkSelectTell.IsChecked = false;
                    chkUniqNum.IsChecked = false;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004004" + exc.Message, "خطا");
            }
        }

        /// <summary>
        /// Shows only rows whose Vaziat equals one fixed status literal. Each row is cleared first
        /// so rows selected by an earlier filter drop out. The comparison is exact, so extra spaces
        /// or other text do not match.
        /// </summary>
        private void rdbBedCustomer_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstWizardMessage != null)
                {
                    foreach (var item in lstWizardMessage.Items)
                    {
                        if (item is csWizardMessage)
                        {
                            if (item is csWizardMessage)
                            {
                                (item as csWizardMessage).Active = false;
                                if ((item as csWizardMessage).Vaziat == "بدهکار")
                                {
                                    (item as csWizardMessage).Active = true;
                                    btnSend.IsEnabled = true;
                                }
                            }
                        }
                    }
                    chkCustomerMob.IsChecked = false;
                    chkUniqNum.IsChecked = false;
                    chkSelectTell.IsChecked = false;
                    lstWizardMessage.Items.Refresh();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004005" + exc.Message, "خطا");
            }
        }

        /// <summary>
        /// Same steps as the other status filter, but against the second status literal.
        /// </summary>
        private void rdbBesCustomer_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstWizardMessage != null)
                {
                    foreach (var item in lstWizardMessage.Items)
                    {
                        if (item is csWizardMessage)
                        {
                            (item as csWizardMessage).Active = false;
                            if ((item as csWizardMessage).Vaziat == "بستانکار")
                            {
                                (item as csWizardMessage).Active = true;
                                btnSend.IsEnabled = true;
                            }
                        }

                    }
                    chkCustomerMob.IsChecked = false;
                    chkUniqNum.IsChecked = false;
                    chkSelectTell.IsChecked = false;
                    lstWizardMessage.Items.Refresh();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004006" + exc.Message, "خطا");
            }
        }

        /// <summary>
        /// Works on the shared MainWindow.lstWizard, not only the displayed rows. A row becomes
        /// active when at least one of Mob, Mob2 or Tell consists only of digits. For example,
        /// "12345" matches, while "123-45" and "" do not.
        /// </summary>
        private void chkCustomerMob_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (csWizardMessage item in MainWindow.lstWizard)
                {
                    if (item != null)
                    {
                        item.Active = false;
                        // In .NET, \d matches any Unicode decimal digit, not just 0–9. A null
                        // field makes Regex.IsMatch throw; the catch then shows an error, and rows
                        // already processed keep their new flags.
                        if ((Regex.IsMatch(item.Mob, @"^\d+$") || Regex.IsMatch(item.Mob2, @"^\d+$")) || Regex.IsMatch(item.Tell, @"^\d+$"))
                        {
                            item.Active = true;
                            btnSend.IsEnabled = true;
                        }
                    }
                }
                lstWizardMessage.Items.Refresh();
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004007" + exc.Message, "خطا");
            }
        }

        private void rdbUniqNum_Checked_1(object sender, RoutedEventArgs e)
        {

        }
        public static string MessageList = "";

        /// <summary>
        /// Applies a case-insensitive substring search over Name, Mob, Mob2 and Tell of the shared
        /// list. Empty text and the placeholder text both restore the full list.
        /// </summary>
        private void txtSearchShowMessage_TextChanged_1(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (lstWizardMessage != null)
                {
                    if (txtSearchShowMessage.Text.Trim() != "نام_موبایل_تلفن" && txtSearchShowMessage.Text.Trim() != "")
                    {
                        lstWizardMessage.ItemsSource = null;
                        // The filtered result is a lazy LINQ sequence. It is re-evaluated with the
                        // current box text whenever the view enumerates it.
                        lstWizardMessage.ItemsSource = MainWindow.lstWizard.Where(p => p.Name.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower())
                            || p.Mob.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower())
                            || p.Mob2.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower())
                            || p.Tell.Trim().ToLower().Contains(txtSearchShowMessage.Text.Trim().ToLower()));
                    }
                    else
                    {
                        lstWizardMessage.ItemsSource = null;
                        lstWizardMessage.ItemsSource = MainWindow.lstWizard;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004008" + exc.ToString(), "خطا");
            }
        }

        /// <summary>
        /// Sending requires csValidateRegister.ValidateActive to pass and the user to confirm.
        /// Otherwise the registration dialog opens modally.
        /// </summary>
        private void btnSend_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (csValidateRegister.ValidateActive())
                {
                    if (MessageBox.Show("از ارسال پیام مطمئن هستید", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        if (lstWizardMessage.ItemsSource != null)
                        {
                            // Setting the placeholder raises TextChanged when the text differs,
                            // which rebinds the full shared list. The selection below then reads
                            // the whole list as a List rather than the search query.
                            txtSearchShowMessage.Text = "نام_موبایل_تلفن";
                            // Keeps only rows that are Active and whose Row lies within the
                            // inclusive range. For example, start 3 and end 5 select rows 3, 4 and
                            // 5 if they are active.
                            var lstWizardMessageTemp = (lstWizardMessage.ItemsSource as List<csWizardMessage>).Where(p => 
                                p.Active && 
                                p.Row >= txtStartRow.Value &&
                                p.Row <= txtEndRow.Value).ToList();

                            SelectTellChecked = chkSelectTell.IsChecked.Value;

                            if (lstWizardMessageTemp.Count > 0)
                            {
                                // Show (not ShowDialog) opens the delay window non-modally, so
                                // this control stays usable while it runs.
                                winDelayMessage window = new winDelayMessage(lstWizardMessageTemp);
                                window.Show();

                                btnSend.IsEnabled = true;
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("کد فعال سازی معتبر نمی باشد", "خطاً");
                    winRegister frmwinRegister = new winRegister(false);
                    frmwinRegister.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004009" + exc.ToString(), "خطا");
            }
        }

        /// <summary>
        /// Both branches enable the send button, so it is enabled on load whether or not rows are
        /// bound.
        /// </summary>
        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstWizardMessage.ItemsSource != null)
                {
                    btnSend.IsEnabled = true;
                }
                else
                {
                    btnSend.IsEnabled = true;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004010" + exc.ToString(), "خطا");
            }
        }

        private void CheckBox_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                btnSend.IsEnabled = true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004011" + exc.ToString(), "خطا");
            }
        }

        /// <summary>
        /// Emulates a placeholder: the hint text is cleared on focus and restored on blur when the
        /// box is empty. Clearing it raises TextChanged with empty text, which rebinds the full
        /// list.
        /// </summary>
        private void txtSearchShowMessage_GotFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtSearchShowMessage.Text == "نام_موبایل_تلفن")
                {
                    txtSearchShowMessage.Text = "";
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004012" + exc.ToString(), "خطا");
            }
        }

        private void txtSearchShowMessage_LostFocus_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtSearchShowMessage.Text == "")
                {
                    txtSearchShowMessage.Text = "نام_موبایل_تلفن";
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004013" + exc.ToString(), "خطا");
            }
        }

        private void chkCustomerMob_Unchecked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                UncheckedCheckBox();
            }
            catch (Exception exc)
            {
                MessageBox.Show("خطای شماره 101004014" + exc.ToString(), "خطا");
            }
        }

        /// <summary>
        /// Re-applies the filter of whichever radio button is checked by calling its handler
        /// directly with null sender and arguments; those handlers do not use either. If no radio
        /// button is checked, the Active flags stay as the last check-box filter left them.
        /// </summary>
        private void UncheckedCheckBox()
        {
            if (rdbSelectAll.IsChecked.Value)
                rdbSelectAll_Checked_1(null, null);
            else if (rdbSelectNone.IsChecked.Value)
                rdbSelectNone_Checked_1(null, null);
            else if (rdbBedCustomer.IsChecked.Value)
                rdbBedCustomer_Checked_1(null, null);
            else if (rdbBesCustomer.IsChecked.Value)
                rdbBesCustomer_Checked_1(null, null);
        }

        /// <summary>
        /// Turns off duplicate numbers and never activates anything. Three passes run, on Mob, Tell
        /// and Mob2 in turn. Each pass sorts a copy of the shared list by that field and
        /// deactivates a row when the next row has the same non-empty value. Only the last row of
        /// each run of equal values keeps its current flag. Rows with all three fields empty are
        /// also deactivated.
        /// </summary>
        private void chkUniqNum_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstWizardMessage != null)
                {
                    if (lstWizardMessage.ItemsSource != null)
                    {
                        // OrderBy builds a new list, but csWizardMessage is a reference type.
                        // Setting Active here therefore changes the same objects held in
                        // MainWindow.lstWizard.
                        List<csWizardMessage> lstWizardUniqMob = MainWindow.lstWizard.OrderBy(o => o.Mob).ToList();
                        for (int i = 0; i < lstWizardUniqMob.Count; i++)
                        {
                            if (lstWizardUniqMob[i].Mob == "" && lstWizardUniqMob[i].Mob2 == "" && lstWizardUniqMob[i].Tell == "")
                            {
                                lstWizardUniqMob[i].Active = false;
                            }
                            if (lstWizardUniqMob[i].Mob != "")
                            {
                                if (i < lstWizardUniqMob.Count - 1)
                                {
                                    // Example: sorted Mob values A, A, A, B. The first two A rows
                                    // are deactivated; the third A and B keep their flags. The
                                    // comparison is exact, so " A" and "A" count as different.
                                    if (lstWizardUniqMob[i].Mob == lstWizardUniqMob[i + 1].Mob)
                                    {
                                        lstWizardUniqMob[i].Active = false;
                                    }
                                }
                            }
                        }
                        lstWizardMessage.ItemsSource = null; lstWizardMessage.ItemsSource = lstWizardUniqMob;

                        List<csWizardMessage> lstWizardUniqTell = MainWindow.lstWizard.OrderBy(o => o.Tell).ToList();
                        for (int i = 0; i < lstWizardUniqTell.Count; i++)
                        {
                            if (lstWizardUniqTell[i].Mob == "" && lstWizardUniqTell[i].Mob2 == "" && lstWizardUniqTell[i].Tell == "")
                            {
                                lstWizardUniqTell[i].Active = false;
                            }
                            if (lstWizardUniqTell[i].Tell != "")
                            {
                                if (i < lstWizardUniqTell.Count - 1)
                                {
                                    if (lstWizardUniqTell[i].Tell == lstWizardUniqTell[i + 1].Tell)
                                    {
                                        lstWizardUniqTell[i].Active = false;
                                    }
                                }
                            }
                        }
                        lstWizardMessage.ItemsSource = null; lstWizardMessage.ItemsSource = lstWizardUniqTell;

                        List<csWizardMessage> lstWizardUniqMob2 = MainWindow.lstWizard.OrderBy(o => o.Mob2).ToList();
                        for (int i = 0; i < lstWizardUniqMob2.Count; i++)
                        {
                            if (lstWizardUniqMob2[i].Mob == "" && lstWizardUniqMob2[i].Mob2 == "" && lstWizardUniqMob2[i].Tell == "")
                            {
                                lstWizardUniqMob2[i].Active = false;
                            }
                            if (lstWizardUniqMob2[i].Mob2 != "")
                            {
                                if (i < lstWizardUniqMob2.Count - 1)
                                {
                                    if (lstWizardUniqMob2[i].Mob2 == lstWizardUniqMob2[i + 1].Mob2)
                                    {
                                        lstWizardUniqMob2[i].Active = false;
                                    }
                                }
                            }
                        }
                        lstWizardMessage.ItemsSource = null; lstWizardMessage.ItemsSource = lstWizardUniqMob2;

                        // Each pass rebinds the view, but this last binding, sorted by Code, is
                        // the one that remains shown.
                        List<csWizardMessage> lstWizardUniqCode = MainWindow.lstWizard.OrderBy(o => o.Code).ToList();
                        lstWizardMessage.ItemsSource = null; lstWizardMessage.ItemsSource = lstWizardUniqCode;
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "خطا");
            }
        }

        /// <summary>
        /// Hover swaps the small send icon for the large one; MouseLeave swaps them back. The
        /// wizard and help buttons follow the same pattern.
        /// </summary>
        private void btnSend_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalSend.Visibility = Visibility.Hidden;
            imgLargeSend.Visibility = Visibility.Visible;
        }

        private void btnSend_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalSend.Visibility = Visibility.Visible;
            imgLargeSend.Visibility = Visibility.Hidden;
        }

        private void btnNew_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalWizard.Visibility = Visibility.Hidden;
            imgLargeWizard.Visibility = Visibility.Visible;
        }

        private void btnNew_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalWizard.Visibility = Visibility.Visible;
            imgLargeWizard.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Same approach as the customer-number filter, but only Tell is tested. A row is active
        /// only when Tell consists entirely of digits.
        /// </summary>
        private void chkSelectTell_Checked_1(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (csWizardMessage item in MainWindow.lstWizard)
                {
                    if (item != null)
                    {
                        item.Active = false;
                        if (Regex.IsMatch(item.Tell, @"^\d+$"))
                        {
                            item.Active = true;
                            btnSend.IsEnabled = true;
                        }
                    }
                }
                lstWizardMessage.Items.Refresh();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "خطا");
            }
        }

        private void chkSelectTell_Unchecked_1(object sender, RoutedEventArgs e)
        {
            UncheckedCheckBox();
        }

        /// <summary>
        /// Keeps the end row strictly above the start row. For example, with start 10 and end 8,
        /// end becomes 11 and its minimum 11. The send range therefore always spans at least two
        /// row numbers.
        /// </summary>
        private void txtStartRow_ValueChanged_1(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            int value = 1;
            // ValueChanged can fire while the XAML is loading, before both spinners are assigned.
            if (txtStartRow != null && txtEndRow != null)
            {
                if (txtEndRow.Value <= txtStartRow.Value)
                    txtEndRow.Value = txtStartRow.Value + value;


                txtEndRow.Minimum = txtStartRow.Value + value;
            }
        }

        private void chkUniqNum_Unchecked_1(object sender, RoutedEventArgs e)
        {
            UncheckedCheckBox();
        }

        /// <summary>
        /// The help window opens only if one specific help program exists under the Help folder of
        /// winLoginUserNamePass.Direct. It is given three title and file pairs.
        /// </summary>
        private void btnHelp_Click_1(object sender, RoutedEventArgs e)
        {
            if (System.IO.File.Exists(winLoginUserNamePass.Direct + "\\Help\\GartevelGroup.exe"))
            {
                Help help = new Help("فیلم آموزشی ارسال گروه های آماده", "ReadyGroup.exe",
                    "فیلم آموزشی ارسال گروه های آسان و دفترتلفن اختصاصی", "GartevelGroupAndPhoneBook.exe",
                    "فیلم آموزشی طراحی گام به گام", "StepByStep.exe");
                help.ShowDialog();
            }
            else
            {
                MessageBox.Show("فایل مربوط به فیلم آموزشی موجود نمی باشد", "خطا");
            }
        }

        private void btnHelp_MouseEnter_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Hidden;
            imgLargeHelp.Visibility = Visibility.Visible;
        }

        private void btnHelp_MouseLeave_1(object sender, MouseEventArgs e)
        {
            imgSmalHelp.Visibility = Visibility.Visible;
            imgLargeHelp.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Edits the selected row in a modal window, then copies the window's static Mob, Tell,
        /// Mob2 and MessageText back onto that row. The copy happens before rebinding, because
        /// rebinding clears SelectedItem. Rebinding then shows the full shared list, replacing any
        /// search or sorted view.
        /// </summary>
        private void lstWizardMessage_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            if (lstWizardMessage.SelectedIndex != -1)
            {
                winEditMessage winedit = new winEditMessage(lstWizardMessage.SelectedItem as csWizardMessage);
                winedit.ShowDialog();

                (lstWizardMessage.SelectedItem as csWizardMessage).Mob = winEditMessage.Mob;
                (lstWizardMessage.SelectedItem as csWizardMessage).Tell = winEditMessage.Tell;
                (lstWizardMessage.SelectedItem as csWizardMessage).Mob2 = winEditMessage.Mob2;
                (lstWizardMessage.SelectedItem as csWizardMessage).MessageText = winEditMessage.MessageText;

                lstWizardMessage.ItemsSource = null;
                lstWizardMessage.ItemsSource = MainWindow.lstWizard;
            }
        }

        /// <summary>
        /// Same steps as the double-click handler: edit the selected row modally, copy the static
        /// fields back, then rebind the shared list.
        /// </summary>
        private void Edit_Click_1(object sender, RoutedEventArgs e)
        {
            if (lstWizardMessage.SelectedIndex != -1)
            {
                winEditMessage winedit = new winEditMessage(lstWizardMessage.SelectedItem as csWizardMessage);
                winedit.ShowDialog();

                (lstWizardMessage.SelectedItem as csWizardMessage).Mob = winEditMessage.Mob;
                (lstWizardMessage.SelectedItem as csWizardMessage).Tell = winEditMessage.Tell;
                (lstWizardMessage.SelectedItem as csWizardMessage).Mob2 = winEditMessage.Mob2;
                (lstWizardMessage.SelectedItem as csWizardMessage).MessageText = winEditMessage.MessageText;

                lstWizardMessage.ItemsSource = null;
                lstWizardMessage.ItemsSource = MainWindow.lstWizard;
            }
        }

        /// <summary>
        /// Sets chkCon from the selected row's Active flag when the check box loads. It does
        /// nothing when no row is selected or nothing is bound.
        /// </summary>
        private void chkCon_Loaded_1(object sender, RoutedEventArgs e)
        {
            if (lstWizardMessage.ItemsSource != null && lstWizardMessage.SelectedItem != null)
            {
                chkCon.IsChecked = (lstWizardMessage.SelectedItem as csWizardMessage).Active;
            }
        }

        /// <summary>
        /// Does nothing without a selected row.
        /// </summary>
        private void chkCon_Checked_1(object sender, RoutedEventArgs e)
        {
            if (lstWizardMessage.SelectedItem != null)
                (lstWizardMessage.SelectedItem as csWizardMessage).Active = true;
            lstWizardMessage.Items.Refresh();
        }

        /// <summary>
        /// Counterpart of chkCon_Checked_1. It clears Active on the selected row, if there is one,
        /// and always redraws the rows.
        /// </summary>
        private void chkCon_Unchecked_1(object sender, RoutedEventArgs e)
        {
            if (lstWizardMessage.SelectedItem != null)
                (lstWizardMessage.SelectedItem as csWizardMessage).Active = false;
            lstWizardMessage.Items.Refresh();
        }

        /// <summary>
        /// Chooses the number to report on in the order Mob, then Tell, then Mob2, and takes codeId
        /// from Code. Send records are queried only when both are non-empty. Otherwise the report
        /// window opens with just the row's Name.
        /// </summary>
        private void Report_Click_1(object sender, RoutedEventArgs e)
        {
            if (lstWizardMessage.SelectedIndex == -1)
                return;
            string mob = "", codeId = "";
            if ((lstWizardMessage.SelectedItem as csWizardMessage).Mob != "")
            {
                mob = (lstWizardMessage.SelectedItem as csWizardMessage).Mob;
            }
            else if ((lstWizardMessage.SelectedItem as csWizardMessage).Tell != "")
            {
                mob = (lstWizardMessage.SelectedItem as csWizardMessage).Tell;
            }
            else if ((lstWizardMessage.SelectedItem as csWizardMessage).Mob2 != "")
            {
                mob = (lstWizardMessage.SelectedItem as csWizardMessage).Mob2;
            }
            else
            {
                mob = "";
            }
            if ((lstWizardMessage.SelectedItem as csWizardMessage).Code.ToString() != "")
            {
                codeId = (lstWizardMessage.SelectedItem as csWizardMessage).Code.ToString();
            }
            else
            {
                codeId = "";
            }
            if (codeId != "" && mob != "")
            {
                List<csReportSendID> lstReportId = new List<csReportSendID>();
                OleDbConnection oleCnn_SMS_Receive = new OleDbConnection(winLoginUserNamePass.connectionAllMessageSendRecive);
                DataSet ds = new DataSet();
                // OLE DB binds "?" placeholders by position, not by name. The CodeId value must
                // therefore be added before ReciveNumber to match the order in the SQL.
                OleDbDataAdapter Adapter_SMS_Receive = new OleDbDataAdapter("select * from  [AllMesageSend] where CodeId=? and ReciveNumber=?", oleCnn_SMS_Receive);
                Adapter_SMS_Receive.SelectCommand.Parameters.AddWithValue("@CodeId", codeId);
                Adapter_SMS_Receive.SelectCommand.Parameters.AddWithValue("@ReciveNumber", mob);
                // Fill opens the connection itself and closes it again when it started closed.
                Adapter_SMS_Receive.Fill(ds, "[AllMesageSend]");
                // Convert.ToDateTime parses with the current culture, so dates below are read as
                // en-US. The change stays on the calling thread after this method returns.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                foreach (var row in ds.Tables["[AllMesageSend]"].DefaultView)
                {
                    DateTime dt = Convert.ToDateTime((row as DataRowView).Row.ItemArray[6]);
                    // Columns are read by position: 7 as a boolean, 9, 4, 1 and 5 as strings, and
                    // 6 as a date. Changing the table's column order changes what ends up in each
                    // argument.
                    lstReportId.Add(new csReportSendID(Convert.ToBoolean((row as DataRowView).Row.ItemArray[7]), (row as DataRowView).Row.ItemArray[9].ToString(), (row as DataRowView).Row.ItemArray[4].ToString(), (row as DataRowView).Row.ItemArray[1].ToString(), (row as DataRowView).Row.ItemArray[5].ToString(), Convert.ToDateTime((row as DataRowView).Row.ItemArray[6])));
                }
                // With at least one record the window receives the list; with none it receives the
                // row's Name instead.
                if (lstReportId.Count > 0)
                {
                    winReportSendID window = new winReportSendID(lstReportId, codeId, mob);
                    window.ShowDialog();
                }
                else
                {
                    winReportSendID window = new winReportSendID((lstWizardMessage.SelectedItem as csWizardMessage).Name, codeId, mob);
                    window.ShowDialog();
                }
            }
            else
            {
                winReportSendID window = new winReportSendID((lstWizardMessage.SelectedItem as csWizardMessage).Name, codeId, mob);
                window.ShowDialog();
            }
        }

        ir.fenvadex.SMS_Service sms = new ir.fenvadex.SMS_Service();

        int RowResoult = 0; bool flag = true;

        /// <summary>
        /// Passes the list view itself to ExcelManager.ExportGridControl, so what is exported
        /// depends on what the view currently shows.
        /// </summary>
        private void mnuexportToExcel_Click(object sender, RoutedEventArgs e)
        {
            SendMessageProject.Classes.ExcelManager exportToExcel = new Classes.ExcelManager();
            exportToExcel.ExportGridControl(lstWizardMessage, "1", 0);
        }

        /// <summary>
        /// Replaces the current rows with the imported ones, but only when the import window sets
        /// insertFlag and returns at least one result.
        /// </summary>
        private void btnImportExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                winImportExcel form = new winImportExcel();
                form.ShowDialog();
                if (form.insertFlag && form.result.Any())
                {
                    int cnt = 1;
                    int cnt2 = 1;
                    // ToList runs the projection once, so each counter advances exactly once per
                    // item. Row and Id both run from 1 to n. Name is set to a fixed label and Code
                    // to 0.
                    lstWizard = form.result.Select(p => new csWizardMessage
                    {
                        Row = cnt++,
                        Id = cnt2++,
                        MessageText = p.text,
                        Mob = p.mobile,
                        Name = "ورود از اکسل",
                        Code = 0
                    }).ToList();
                    // Pointing the shared list at the imported rows makes the search, check-box
                    // filters, dedupe and edit rebinding work on them.
                    MainWindow.lstWizard = lstWizard;
                    lstWizardMessage.ItemsSource = null;
                    lstWizardMessage.ItemsSource = lstWizard;
                    // After the post-increments, cnt is n+1. For example, 3 rows leave cnt at 4,
                    // so the end row becomes 4 and the inclusive send range covers every imported
                    // row.
                    txtStartRow.Maximum = cnt;
                    txtEndRow.Maximum = cnt;
                    txtEndRow.Value = cnt;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("excel 260: " + exc.ToString());
            }
        }
    }

}
