/*
 * Lets the user type a message and send it to the message API's SendMessageEnglish endpoint. The
 * Send handler reads the text through MessageText, rejects empty input, wraps the text in a
 * SendMessageEnglish_Contract and passes it to requestMessage. requestMessage does the HTTP call
 * synchronously on the UI thread. The window's state lives in the text box alone.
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
    public partial class winSendEnglishMessageToAsatid : Window
    {
        #region ctor

        public winSendEnglishMessageToAsatid()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        private string MessageText
        {
            // The text is trimmed on read, so whitespace-only input such as "   " becomes "" and
            // the Send check rejects it.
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
            // IsNullOrEmpty covers both a null Text and the empty string left after trimming.
            if (string.IsNullOrEmpty(MessageText) == true)
            {
                MessageBox.Show("برای ارسال پیام ابتدا متن پیام را وارد نمائید.", "اخطار", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SendMessageEnglish_Contract contract = new SendMessageEnglish_Contract(MessageText);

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
        private void requestMessage(SendMessageEnglish_Contract contract)
        {
            try
            {
                // The base URL is chosen on every call from the TestMode constant, so test mode
                // needs no other setting.
                RestClient client = new RestClient(ApplicationInformation.TestMode ? ConnectionInformation.Stage_RestAPIURL : ConnectionInformation.Prod_RestAPIURL);
                RestRequest request = new RestRequest("SendMessageEnglish", Method.POST);
                request.AddParameter("application/json", JsonConvert.SerializeObject(contract), ParameterType.RequestBody);
                // Execute blocks until the server answers, so the window stays unresponsive during
                // the request.
                IRestResponse response = client.Execute(request);
                if (response.IsSuccessful)
                {
                    MessageBox.Show("پیام ارسال شد", "", MessageBoxButton.OK, MessageBoxImage.Information);
                    // The text is cleared only on success, which leaves it in place for a retry
                    // after a failure.
                    MessageText = "";
                }
                else
                {
                    // ErrorMessage is preferred; when it is null, the HTTP status description is
                    // shown instead.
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
