using System;
using System.Windows;
using System.Windows.Controls;
using SendMessageProject.Common.RestAPIs.Contracts;

namespace SendMessageProject.Win
{
    public partial class winSendMessageToAAsatiDaneshgah : Window
    {
        #region Ctor

        public winSendMessageToAAsatiDaneshgah()
        {
            InitializeComponent();

            txtMessageText.Focus();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Trims the box contents, so leading and trailing spaces are never sent. A box holding
        /// only spaces yields "".
        /// </summary>
        private string MessageText
        {
            get
            {
                if (txtMessageText.Text != null)
                    return txtMessageText.Text.Trim();
                else
                    return txtMessageText.Text;
            }
            set
            {
                txtMessageText.Text = value;
            }
        }

        #endregion

        #region Events

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            // Empty or whitespace-only text stops here with a warning, and no contract is created.
            if (string.IsNullOrEmpty(MessageText) == true)
            {
                MessageBox.Show("برای ارسال پیام ابتدا متن پیام را وارد نمائید.", "اخطار", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The contract is built from the trimmed text.
            SendMessageAASatiDaneshgah_Contract contract = new SendMessageAASatiDaneshgah_Contract(MessageText);

            requestMessage(contract);
        }

        #endregion

        #region Public methods



        #endregion

        #region Private methods



        #endregion
    }
}
