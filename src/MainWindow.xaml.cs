using DevExpress.Xpf.Charts;
using Newtonsoft.Json;
using RestSharp;
using SendMessageProject.Classes;
using SendMessageProject.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Window = System.Windows.Window;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private List<string> ProductCode;
        /// <summary>
        /// Win32 imports for reading and writing a window's long values; with GWL_STYLE they read
        /// or change the window style bits.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Index that GetWindowLong and SetWindowLong take to address the window style word.
        /// </summary>
        private const int GWL_STYLE = -16;
        /// <summary>
        /// Style bit for the title-bar system menu; clearing it in the style word also removes the
        /// caption buttons.
        /// </summary>
        private const int WS_SYSMENU = 0x80000;
        /// <summary>
        /// Static handle to the centre dock panel, set in the constructor so that the static
        /// LoadMessageList can search the hosted screens; it stays null until a MainWindow has been
        /// built.
        /// </summary>
        public static DockPanel Dockt;
        private string DestinationFileName;
        private string fileName;
        private Thread newWindowThread;

        /// <summary>
        /// A backing value of 0, which is also the default before anything is assigned, reads as
        /// 1000. Setting 0 therefore brings back the default, and any other value such as 3000 is
        /// returned unchanged.
        /// </summary>
        public static int LineMode
        {
            get { if (_lineMode == 0) return 1000; else return _lineMode; }
            set { _lineMode = value; }
        }

        private static int _lineMode;

        public static bool SendWithOtherOperator { get; internal set; }

        /// <summary>
        /// SMS accounts of the two lines, read from the Register files at login and changed from
        /// the settings screen; every sender reads them from here.
        /// </summary>
        public static string SMSLine = "";
        public static string SMSUserName = "";
        public static string SMSPassword = "";
        public static string Sms1000Line = "";
        public static string Sms1000UserName = "";
        public static string Sms1000Password = "";
        public static string Sms1000Company = "";

        /// <summary>
        /// The logged-in user's name, which login stores in the settings.
        /// </summary>
        public static string User { get { return Settings.Default.UserName; } }

        /// <summary>
        /// The send list built by Create_Message and shown by ucSendWizardMessage, with the row
        /// counter and the numbers of the entry being built.
        /// </summary>
        public static List<csWizardMessage> lstWizard = new List<csWizardMessage>();
        public static int Row;
        public static string Tellephone = "";
        public static string Mobaile1 = "";
        public static string Mobile2 = "";

        /// <summary>
        /// Fetches and answers received messages every RepeatTime minutes while auto-read is on.
        /// </summary>
        public static DispatcherTimer dispatcherTimerReciveMessage = new DispatcherTimer();

        private ucNewFrame ucnewMessage = new ucNewFrame();
        private ucNewSecretary ucNewSecretaryMessage = new ucNewSecretary();
        /// <summary>
        /// Built in the constructor rather than here because it needs radpanelbaritemDate, which
        /// exists only after InitializeComponent has run.
        /// </summary>
        private ucMessageEdit ucEditMessage;
        private List<csGroup> listGroupTell = new List<csGroup>();

        private List<Telerik.Windows.Controls.RadTreeViewItem> Group = new List<Telerik.Windows.Controls.RadTreeViewItem>();

        private DispatcherTimer BackUpTime = new DispatcherTimer();
        private DispatcherTimer RecoverTime = new DispatcherTimer();
        private string PathBackup = "";
        private string Current = "";
        /// <summary>
        /// Tray icon of the application; the close button hides it before shutting down.
        /// </summary>
        private System.Windows.Forms.NotifyIcon ni = new System.Windows.Forms.NotifyIcon();
        private string Filen = "";
        private string SMSCount = "";
        private int GroupIdPrivateTell = -1;
        private int ReadyGroupId = -1;
        private List<string> Product = new List<string>();
        private DateTime? startdatebirth = null;
        private DateTime? enddatebirth = null;
        private bool dayandyesterday = true;
        private string timesend = "";
        private int ModeBirthDate = 0;

        /// <summary>
        /// The order of steps matters: InitializeComponent must come first because every later step
        /// touches named controls, and ShowUserAccess runs after the user labels are filled.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // The Jet OLE DB 4.0 provider opens Access database files, so the backup ribbon group
            // is shown only when the login connection uses that provider and is collapsed for any
            // other connection string.
            if (winLoginUserNamePass.connection.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0"))
            {
                radribbongroupBackUp.Visibility = Visibility.Visible;
            }
            else
            {
                radribbongroupBackUp.Visibility = Visibility.Collapsed;
            }

            // Must come before anything calls LoadMessageList, which iterates Dockt.Children.
            Dockt = dkpCenter;
            // The template list shows and hides the placeholder panel of its editing tabs.
            ucEditMessage = new ucMessageEdit(radpanelbaritemDate);
            txtPath.Text = Settings.Default.AsanPath;
            // The timer and this handler are static while the subscription is made per instance,
            // so each MainWindow constructed adds one more call of the handler to every tick.
            dispatcherTimerReciveMessage.Tick += dispatcherTimerReciveMessage_Tick;
            if (Settings.Default.AutoGetReciveMessage)
            {
                // RepeatTime is turned into whole minutes; a value of 5 gives TimeSpan(0, 5, 0),
                // so the tick fires every five minutes. The interval is set only when auto-read is
                // on, and otherwise the timer is never started here.
                dispatcherTimerReciveMessage.Interval = new TimeSpan(0, Convert.ToInt32(Settings.Default.RepeatTime), 0);
                dispatcherTimerReciveMessage.Start();
            }
            // The admin-password flag is forced on and saved on every start, whatever it held
            // before.
            Settings.Default.AdminPass = true;
            Settings.Default.Save();

            // The welcome dialog is modal, so construction waits until it closes; clearing and
            // saving the flag afterwards means it appears only on the first start.
            if (Settings.Default.FirstLogin)
            {
                winWellcome winr = new winWellcome();
                winr.ShowDialog();
                Settings.Default.FirstLogin = false;
                Settings.Default.Save();
            }

            // User id "1" gets the administrator label; any other id, including an empty one, gets
            // the ordinary user label.
            if (Settings.Default.UserId == "1")
            {
                txbUserNameA.Text = Settings.Default.UserName;
                txbUserTypeA.Text = "مدیر سیستم";
            }
            else
            {

                txbUserNameA.Text = Settings.Default.UserName;
                txbUserTypeA.Text = "کاربر";
            }

            ShowUserAccess();

            // Both labels are made visible unconditionally on every start.
            lblGaranti.Visibility = Visibility.Visible;
            lblSerial.Visibility = Visibility.Visible;
            // The two tax ribbon groups appear only when SMSLine exactly equals one of these two
            // fixed line numbers; any other value, including the empty default, collapses both.
            if (SMSLine == "10000000000000" || SMSLine == "10000000")
            {
                radribbongroupTaxSofal.Visibility = Visibility.Visible;
                radribbongroupSendTakSofal.Visibility = Visibility.Visible;
            }
            else
            {
                radribbongroupTaxSofal.Visibility = Visibility.Collapsed;
                radribbongroupSendTakSofal.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Shows every ribbon button, then hides those that ucAddNewUser took away from the
        /// logged-in user (AccessUser); run at start and by winUserName after a change of user.
        /// </summary>
        public void ShowUserAccess()
        {
            // Visibility is reset before the query runs. If the query or the user-id conversion
            // throws, every button stays visible and only the message box reports the failure.
            try
            {
                foreach (Telerik.Windows.Controls.RadRibbonTab tab in radribbonviewTop.Items.OfType<Telerik.Windows.Controls.RadRibbonTab>())
                    foreach (Telerik.Windows.Controls.RadRibbonGroup group in tab.Items.OfType<Telerik.Windows.Controls.RadRibbonGroup>())
                        foreach (UIElement button in group.Items.OfType<UIElement>())
                            button.Visibility = Visibility.Visible;
                // Each AccessUser row names one control, by its XAML name, that is withheld from
                // the user; the OLE DB placeholder is positional, so the parameter name plays no
                // part.
                System.Data.OleDb.OleDbDataAdapter daAccess = new System.Data.OleDb.OleDbDataAdapter("select ComponentName from AccessUser where UserId=?", winLoginUserNamePass.connection);
                daAccess.SelectCommand.Parameters.AddWithValue("@UserId", Convert.ToInt32(Settings.Default.UserId));
                System.Data.DataTable dtAccess = new System.Data.DataTable();
                daAccess.Fill(dtAccess);
                foreach (System.Data.DataRow row in dtAccess.Rows)
                {
                    // FindName looks the stored name up in this window's name scope; a name that
                    // matches no control, or one that is not a UIElement, gives null and is
                    // skipped silently.
                    UIElement button = FindName(row[0].ToString()) as UIElement;
                    if (button != null)
                        button.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Fetches the waiting messages of the answering line and answers each one, as the receive
        /// screen does: line 1000 through ucReciveMessage.Get1000, otherwise the web service.
        /// </summary>
        private static void dispatcherTimerReciveMessage_Tick(object sender, EventArgs e)
        {
            // Static, so it uses the static account fields SMSUserName and SMSPassword, never
            // values from a window instance. An exception shows a message box on each tick that
            // fails.
            try
            {
                if (string.IsNullOrEmpty(Settings.Default.AnswerMode) || Settings.Default.AnswerMode == "1000")
                {
                    ucReciveMessage.Get1000();
                }
                else
                {
                    ir.gartevel7.SMS_Service sms = new ir.gartevel7.SMS_Service();
                    // Mode "1" asks the service for the count of waiting messages, returned as
                    // text, and Convert.ToInt32 turns it into a number; non-numeric text throws
                    // and is caught below.
                    string recive = sms.SMS_Get(SMSUserName, SMSPassword, "1");
                    // The count is fetched again after each answer, so the loop ends only when the
                    // service reports zero or less. With 2 waiting it fetches and answers twice,
                    // then stops on 0.
                    while (Convert.ToInt32(recive) > 0)
                    {
                        // Mode "2" returns the next waiting message, which msgSMS wraps and
                        // csAnswerMessageSecretary answers.
                        new csAnswerMessageSecretary().Answer(new msgSMS(sms.SMS_Get(SMSUserName, SMSPassword, "2")));
                        recive = sms.SMS_Get(SMSUserName, SMSPassword, "1");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        /// <summary>
        /// Reloads the template list if it is open, after ucNewFrame has saved a new template.
        /// </summary>
        public static void LoadMessageList()
        {
            // Raising LoadedEvent by hand reuses the list's own Loaded handler as its reload
            // routine. Only a ucMessageEdit hosted directly in Dockt is refreshed, and if none is
            // open nothing happens.
            foreach (object item in Dockt.Children)
            {
                if (item is ucMessageEdit)
                    (item as ucMessageEdit).lstEditMessage.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
            }
        }

        /// <summary>
        /// Hides both placeholder panels, for screens that hold no template editor.
        /// </summary>
        private void Collapsed()
        {
            // Collapsing and also un-expanding each panel means it opens closed when a later
            // screen shows it again.
            radpanelbaritemDate.Visibility = Visibility.Collapsed;
            radpanelbaritemDate.IsExpanded = false;
            radpanelbaritemSecretary.Visibility = Visibility.Collapsed;
            radpanelbaritemSecretary.IsExpanded = false;
        }

        private void radribbonviewTop_MinimizedChanged_1(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            try
            {
                // Row 0 holds the ribbon: 54 units fit the minimized tab strip, and 150 fit the
                // full ribbon.
                if (radribbonviewTop.IsMinimized)
                    grdMain.RowDefinitions[0].Height = new GridLength(54);
                else
                    grdMain.RowDefinitions[0].Height = new GridLength(150);

            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101001" + ex, "خطا");

            }
        }

        private void radribbonbuttonTopClose_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hiding the tray icon before shutdown removes it from the notification area;
                // otherwise it can remain there after the process has ended.
                ni.Visible = false;
                App.Current.Shutdown();
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101002" + ex, "خطا");

            }
        }

        /// <summary>
        /// Starts false, so the first click takes the else branch and restores the window to
        /// Normal. Each later click flips the flag, which makes the button alternate between
        /// restoring and maximizing.
        /// </summary>
        bool win = false;
        private void radribbonbuttonTopMaximize_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (win)
                {
                    win = false;
                    // The button caption is swapped in each branch to match the window's new
                    // state.
                    radribbonbuttonTopMaximize.Content = "کوچک نمایی";
                    this.WindowState = WindowState.Maximized;
                }
                else
                {
                    win = true;
                    radribbonbuttonTopMaximize.Content = "بزرگ نمایی";
                    this.WindowState = WindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101003" + ex, "خطا");

            }
        }

        private void radribbonbuttonTopMinimize_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                this.WindowState = WindowState.Minimized;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101004" + ex, "خطا");

            }
        }

        private void btnExit_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shuts down directly; unlike the ribbon close button, this path does not hide the
                // tray icon first.
                App.Current.Shutdown();
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101005" + ex, "خطا");

            }
        }

        private void txtPath_KeyUp_1(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The path is saved only when Enter is pressed with non-empty text, so clearing the
            // box and pressing Enter leaves the saved path unchanged.
            if (txtPath.Text != "")
            {
                if (e.Key == Key.Return)
                {
                    Settings.Default.AsanPath = txtPath.Text;
                    Settings.Default.Save();
                }

            }

        }

        #region Button

        /// <summary>
        /// Each label in this region has an enter and leave pair: blue while the pointer is over
        /// it, black again when it leaves.
        /// </summary>
        private void lblCodeCustomer_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                lblCodeCustomer.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101006" + ex, "خطا");

            }
        }

        private void lblCodeCustomer_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblCodeCustomer.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101007" + ex, "خطا");

            }
        }

        private void lblNameCustomer_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                // Same hover pattern for the customer-name label; the two handlers only set its
                // Foreground brush.
                lblNameCustomer.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101008" + ex, "خطا");

            }
        }
        private void lblNameCustomer_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblNameCustomer.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره101009" + ex, "خطا");

            }
        }

        private void lblRemain_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                // Hover pattern for the remaining-amount label; the leave handler below puts back
                // the black brush.
                lblRemain.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101010" + ex, "خطا");

            }
        }

        private void lblRemain_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblRemain.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101011" + ex, "خطا");

            }
        }

        private void lblGender_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblGender.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101012" + ex, "خطا");

            }
        }

        private void lblGender_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblGender.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101013" + ex, "خطا");

            }
        }

        private void lblDate_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                // Date label hover: blue on enter, then black on leave in the next handler.
                lblDate.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101014" + ex, "خطا");

            }
        }

        private void lblDate_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblDate.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101015" + ex, "خطا");

            }
        }

        private void lblTime_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblTime.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101016" + ex, "خطا");

            }
        }

        private void lblTime_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblTime.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 1010117" + ex, "خطا");

            }
        }

        private void lblDeptorCreditor_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblDeptorCreditor.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101018" + ex, "خطا");

            }
        }

        private void lblDeptorCreditor_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblDeptorCreditor.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101019" + ex, "خطا");

            }
        }

        private void lblBankName_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                // Bank-name label hover pair, following the same blue and black pattern as the
                // labels above.
                lblBankName.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101020" + ex, "خطا");

            }
        }

        private void lblBankName_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblBankName.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101021" + ex, "خطا");

            }
        }

        private void lblBankBranch_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblBankBranch.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101022" + ex, "خطا");

            }
        }

        private void lblBankBranch_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblBankBranch.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101023" + ex, "خطا");

            }
        }

        private void lblCalendarDate_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblCalendarDate.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101024" + ex, "خطا");

            }
        }

        private void lblCalendarDate_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblCalendarDate.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101025" + ex, "خطا");

            }
        }

        private void lblAccountNumber_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                // Account-number label hover pair; only the Foreground brush changes.
                lblAccountNumber.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101026" + ex, "خطا");

            }
        }

        private void lblAccountNumber_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblAccountNumber.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101027" + ex, "خطا");

            }
        }

        private void lblAmountNumber_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblAmountNumber.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101028" + ex, "خطا");

            }
        }

        private void lblAmountNumber_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblAmountNumber.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101029" + ex, "خطا");

            }
        }

        private void lblCheckNum_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblCheckNum.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101030" + ex, "خطا");

            }
        }

        private void lblCheckNum_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblCheckNum.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101031" + ex, "خطا");

            }
        }

        private void lblGaranti_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                // lblGaranti is made visible in the constructor, so its hover pair can fire from
                // the first start.
                lblGaranti.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101030" + ex, "خطا");

            }
        }

        private void lblGaranti_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                lblGaranti.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101031" + ex, "خطا");

            }
        }

        private void lblMountProduct_MouseEnter_1(object sender, MouseEventArgs e)
        {
            try
            {
                // Last hover pair of the region, for lblMountProduct: blue on enter here and black
                // on leave below.
                lblMountProduct.Foreground = Brushes.Blue;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101131" + ex, "خطا");

            }
        }

        private void lblMountProduct_MouseLeave_1(object sender, MouseEventArgs e)
        {
            try
            {
                // Restores the default black brush when the pointer leaves the label, matching
                // every other leave handler in this region.
                lblMountProduct.Foreground = Brushes.Black;
            }
            catch (Exception ex)
            {
                MessageBox.Show("خطای شماره 101131" + ex, "خطا");

            }
        }



        #endregion
    }
}
