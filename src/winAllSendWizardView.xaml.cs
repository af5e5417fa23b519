/*
 * Shows the given broadcast list and, on Send, hands that same list to winDelayMessage modally.
 * This window closes once that dialog returns. Cancel closes it without sending.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SendMessageProject.Classes;

namespace SendMessageProject
{
    /// <summary>
    /// Shows the broadcast list and sends it through winDelayMessage. The flag is not read.
    /// </summary>
    public partial class winAllSendWizardView : Window
    {
        List<csWizardMessage> lstSend;

        public winAllSendWizardView(List<csWizardMessage> _lstSend, bool Flag)
        {
            InitializeComponent();
            lstSend = _lstSend;
            // The list is bound as given, so the window shows exactly what will be sent.
            lstWizardMessage.ItemsSource = lstSend;
        }

        private void btnSend_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                winDelayMessage window = new winDelayMessage(lstSend);
                window.ShowDialog();
                // Reached after the send dialog closes, whether or not it sent anything.
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        private void btnCancel_Click_1(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
