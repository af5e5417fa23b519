/*
 * Shows a send report in a draggable window. One constructor takes a list of report entries that
 * becomes the list's items, and another takes a name directly. On load, the code, mob and name
 * labels are filled from whichever of these was given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    ///     Interaction logic for WinReportSendID.xaml
    /// </summary>
    public partial class winReportSendID
    {
        /// <summary>
        /// This is null when the name-based or parameterless constructor is used, and
        /// Window_Loaded_1 uses that null to choose where the name label comes from.
        /// </summary>
        private readonly List<csReportSendID> _report;

        private readonly string _code;
        private readonly string _mob;
        private readonly string _name;

        /// <summary>
        /// Every field stays null here, so Window_Loaded_1 takes its else branch and the list gets
        /// no items.
        /// </summary>
        public winReportSendID()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name label comes from the first entry of report, and stays empty when report is empty.
        /// </summary>
        public winReportSendID(List<csReportSendID> report, string code, string mob)
        {
            InitializeComponent();
            _report = report;
            _code = code;
            _mob = mob;
        }

        public winReportSendID(string name, string code, string mob)
        {
            InitializeComponent();
            _name = name;
            _code = code;
            _mob = mob;
        }

        private void lstReportList_Loaded_1(object sender, RoutedEventArgs e)
        {
            // Clearing ItemsSource first makes the list rebind even when the same list instance
            // was already assigned.
            lstReportList.ItemsSource = null;
            lstReportList.ItemsSource = _report;
        }

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            if (_report != null)
            {
                lblCode.Text = _code;
                lblMob.Text = _mob;
                lblName.Text = _report.FirstOrDefault()?.Name;
            }
            else
            {
                // This is reached when no report list was given, so the name comes from the
                // constructor argument instead.
                lblCode.Text = _code;
                lblMob.Text = _mob;
                lblName.Text = _name;
            }
        }

        private void Window_MouseLeftButtonDown_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The base handler runs before DragMove, so pressing the left button anywhere on the
            // window drags it.
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }
    }
}
