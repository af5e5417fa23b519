/*
 * Lets the user type a message and send it to the message API's SendMessageAASatiDaneshgah
 * endpoint. The Send handler reads the text through MessageText, rejects empty input, wraps the
 * text in a SendMessageAASatiDaneshgah_Contract and passes it to requestMessage. requestMessage
 * posts it synchronously on the UI thread. The text box holds all the window's state and gets
 * keyboard focus when the window opens.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SendMessageProject.Common.RestAPIs.Contracts;
using SendMessageProject.Property;
using Newtonsoft.Json;
using RestSharp;

namespace SendMessageProject.Win
{
    public partial class winSendMessageToAAsatiDaneshgah : Window
    {
        #region Ctor

        public winSendMessageToAAsatiDaneshgah()
        {
            InitializeComponent();

            // Focus is set after InitializeComponent because the text box only exists once the
            // XAML is loaded.
            txtMessageText.Focus();
        }

        #endregion

        #region Properties

        private string MessageText
        {
            get
            {
                // The text is trimmed on read, so input such as "  " becomes "" and the Send check
                // below rejects it.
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
            // IsNullOrEmpty covers both a null Text and the empty result of trimming.
            if (string.IsNullOrEmpty(MessageText) == true)
            {
                MessageBox.Show("برای ارسال پیام ابتدا متن پیام را وارد نمائید.", "اخطار", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SendMessageAASatiDaneshgah_Contract contract = new SendMessageAASatiDaneshgah_Contract(MessageText);

            requestMessage(contract);
        }

        #endregion

        #region Public methods



        #endregion

        #region Private methods

        /// <summary>
        /// Posts the contract as JSON to the message API (the staging base in test mode) and tells
        /// the user the outcome; a sent message clears the box.
        /// </summary>
        private void requestMessage(SendMessageAASatiDaneshgah_Contract contract)
        {
            try
            {
                // The base URL is chosen on each call from TestMode, and
                // "SendMessageAASatiDaneshgah" is appended to it as the resource.
                RestClient client = new RestClient(ApplicationInformation.TestMode ? ConnectionInformation.Stage_RestAPIURL : ConnectionInformation.Prod_RestAPIURL);
                RestRequest request = new RestRequest("SendMessageAASatiDaneshgah", Method.POST);
                request.AddParameter("application/json", JsonConvert.SerializeObject(contract), ParameterType.RequestBody);
                // Execute runs synchronously, so the UI thread waits for the server's reply.
                IRestResponse response = client.Execute(request);
                if (response.IsSuccessful)
                {
                    MessageBox.Show("پیام ارسال شد", "", MessageBoxButton.OK, MessageBoxImage.Information);
                    // The box is cleared only after a successful response, which keeps the text
                    // for a retry on failure.
                    MessageText = "";
                }
                else
                {
                    // ErrorMessage is shown when set, and the HTTP status description otherwise.
                    MessageBox.Show("پیام ارسال نشد\n" + (response.ErrorMessage ?? response.StatusDescription), "خطا", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }

        #endregion
    }
}
