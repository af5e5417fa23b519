/*
 * Collects a birth-date sending setup: a date range, a send hour, the due day or the day before
 * it, and a message form. The choices go back to the caller through the public static fields,
 * which other code reads after the window closes. Select fills the fields and closes the window
 * only when both dates are set. Cancel clears them. The constructors, the Loaded handler and
 * Select all set the thread culture to PersianCulture.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Threading;
using System.Management;

namespace SendMessageProject
{
    /// <summary>
    /// Interaction logic for winBirthDate.xaml
    /// </summary>
    /// 

    public partial class winBirthDate : System.Windows.Window
    {
        /// <summary>
        /// StartDate and EndDate stay null unless Select succeeds, so a null value means no range
        /// was chosen. When set, they hold only the date part of the picker values.
        /// </summary>
        public static DateTime? StartDate = null;
        public static DateTime? EndDate = null;
        /// <summary>
        /// Hour as text: the picker's value as a string, or "12" when the picker is empty. It is an
        /// empty string after Cancel or after a Select without both dates.
        /// </summary>
        public static string TimeSend = "";
        /// <summary>
        /// True means send on the due day, false means the day before. Cancel puts it back to true.
        /// </summary>
        public static bool DayAndYesterDay = true;
        //0 سلام و نام و نام خانوادگی
        //1 نام و نام خانوادگی
        public static int ModSendBirthDate = 0;
        public winBirthDate()
        {
            InitializeComponent();
            Thread.CurrentThread.CurrentCulture = new SendMessageProject.Classes.PersianCulture();
            Thread.CurrentThread.CurrentUICulture = new SendMessageProject.Classes.PersianCulture();

        }
        /// <summary>
        /// Works like the parameterless constructor but also makes the stpMode panel visible.
        /// </summary>
        public winBirthDate(bool Mode)
        {
            InitializeComponent();
            this.stpMode.Visibility = System.Windows.Visibility.Visible;
            Thread.CurrentThread.CurrentCulture = new SendMessageProject.Classes.PersianCulture();
            Thread.CurrentThread.CurrentUICulture = new SendMessageProject.Classes.PersianCulture();

        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            // Puts the shared fields back to their nothing-chosen values before closing, so the
            // caller sees no selection.
            StartDate = null;
            EndDate = null;
            TimeSend = "";
            DayAndYesterDay = true;
            this.Close();
        }

        private void rdbday_Checked_1(object sender, RoutedEventArgs e)
        {
            // The null check matters because Checked can fire during InitializeComponent, before
            // lblVaziat has been assigned.
            if (lblVaziat != null)
            {
                lblVaziat.Text = "روز سررسید";
            }
        }

        private void rdbYesterDay_Checked_1(object sender, RoutedEventArgs e)
        {
            if (lblVaziat != null)
            {
                lblVaziat.Text = "روز قبل از سررسید";
            }
        }

        private void btnSelect_Click_1(object sender, RoutedEventArgs e)
        {
            winLoad winLoading = new winLoad();
            try
            {
                winLoading.Loaded += (a, c) => { winLoading.Show(); };
                winLoading.Show();
                // Both dates are required. Otherwise the fields are cleared, a warning is shown
                // and the window stays open.
                if (dtpStartDate.SelectedDateTime != null && dtpEndDate.SelectedDateTime != null)
                {
                    StartDate = dtpStartDate.SelectedDateTime.Value.Date;
                    EndDate = dtpEndDate.SelectedDateTime.Value.Date;
                    // For example, a picker value of 9 gives "9", and an empty picker gives "12".
                    TimeSend = txtTime.Value.HasValue ? txtTime.Value.ToString() : "12";
                    if (rdbday.IsChecked.Value == true)
                    {
                        DayAndYesterDay = true;
                    }
                    else
                    {
                        DayAndYesterDay = false;
                    }

                    // The combo index becomes the message form, 0 or 1 as listed at the field.
                    ModSendBirthDate = cmbDataSelect.SelectedIndex;
                    this.Close();
                }
                else
                {
                    StartDate = null;
                    EndDate = null;
                    TimeSend = "";
                    winLoading.Close();
                    MessageBox.Show("انتخاب تاریخ ها اجباری می باشد", "اخطار");
                }
                Thread.CurrentThread.CurrentCulture = new SendMessageProject.Classes.PersianCulture();
                Thread.CurrentThread.CurrentUICulture = new SendMessageProject.Classes.PersianCulture();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
            finally
            {
                // Closes the loading window on every path, including after this window has already
                // closed on success.
                winLoading.Close(); 
            }
        }

        /// <summary>
        /// Lets the user drag the borderless window by pressing the left button anywhere on it.
        /// </summary>
        private void Window_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = new SendMessageProject.Classes.PersianCulture();
            Thread.CurrentThread.CurrentUICulture = new SendMessageProject.Classes.PersianCulture();
        }
    }
}
