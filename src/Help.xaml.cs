/*
 * Turns a flat argument list into (title, file) pairs, binds them to a list box and runs the
 * chosen file from the Help folder under winLoginUserNamePass.Direct when Show is clicked or a row
 * is double-clicked. Any failure to start the file is shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace SendMessageProject
{
    /// <summary>
    /// Lists the help videos given as (title, exe) pairs; the chosen one is run from the Help
    /// folder beside the program.
    /// </summary>
    public partial class Help : Window
    {
        public Help(params string[] TitleAndExe)
        {
            InitializeComponent();
            List<KeyValuePair<string, string>> lstVideo = new List<KeyValuePair<string, string>>();
            // Arguments are read two at a time, so a trailing unpaired argument is dropped: five
            // arguments give two pairs.
            for (int i = 0; i + 1 < TitleAndExe.Length; i += 2)
            {
                lstVideo.Add(new KeyValuePair<string, string>(TitleAndExe[i], TitleAndExe[i + 1]));
            }
            lstHelp.ItemsSource = lstVideo;
            lstHelp.SelectedIndex = 0;
        }

        private void btnShow_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (lstHelp.SelectedItem != null)
                {
                    // The pair's Value is the file name, appended to the program folder and its
                    // Help subfolder.
                    Process.Start(winLoginUserNamePass.Direct + "\\Help\\" + ((KeyValuePair<string, string>)lstHelp.SelectedItem).Value);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void lstHelp_MouseDoubleClick_1(object sender, MouseButtonEventArgs e)
        {
            // Double-click reuses the Show handler, so both paths share its null check and error
            // handling.
            btnShow_Click_1(sender, e);
        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
