/*
 * Sends SMS messages through one of several remote gateways, reading line numbers and credentials
 * from static MainWindow fields. The gateway is chosen by a global operator flag, a line mode of
 * 1000 or 3000, and a settings switch. SendSms_Single picks the route and returns the code the
 * gateway gives back. SendSms_Delay routes scheduled sends the same way but discards the reply.
 * Failures are shown in a message box instead of being thrown.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Windows;

namespace SendMessageProject.Classes
{

    public static class ClassSendSms
    {
        /// <summary>
        /// Shared proxies created once with the class and reused by every send. Sms serves the 3000
        /// line by default and all 3000-line delayed sends; SmsWs is used only when the SendByWs
        /// setting is on.
        /// </summary>
        public static ir.asan7.SMS_Service Sms = new ir.asan7.SMS_Service();
        public static ir.smspanel.ws.SMSWebServerService SmsWs = new ir.smspanel.ws.SMSWebServerService();

        
        /// <summary>
        /// Each route has its own failure values, so callers cannot test for one error code. ""
        /// comes back when LineMode is neither 1000 nor 3000, or when a 3000 call throws.
        /// </summary>
        public static string SendSms_Single(int LineMode, string MessageText, string MobSend)
        {
            var messageCode = "";
            try
            {
                // The operator flag overrides LineMode entirely and reuses the 1000-line number
                // and credentials.
                if (MainWindow.SendWithOtherOperator)
                {
                    messageCode = SendSMS_withOtherOperator(MessageText, MobSend, MainWindow.Sms1000Line, MainWindow.Sms1000UserName, MainWindow.Sms1000Password);
                }
                else
                {
                    if (LineMode == 1000)
                    {
                        messageCode = SendSMS_Single1000(MessageText, MobSend, MainWindow.Sms1000Line, MainWindow.Sms1000UserName, MainWindow.Sms1000Password);
                    }
                    else if (LineMode == 3000)
                    {
                        if (Properties.Settings.Default.SendByWs)
                        {
                            messageCode = SmsWs.SendSMS(MainWindow.SMSUserName, MainWindow.SMSPassword, MobSend, MessageText, MainWindow.SMSLine);

                        }
                        else
                        {
                            messageCode = Sms.Sms_Send(MainWindow.SMSLine, MainWindow.SMSUserName, MainWindow.SMSPassword, MessageText, MobSend);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\nخط یا اینترنت شما قطع می باشد");
            }

            return messageCode;
           

           
        }


        /// <summary>
        /// A message prefixed with a bracketed body id goes to a template endpoint, and the text of
        /// its XML reply is returned. Any other message goes to a JSON endpoint that also sends the
        /// line number. The method returns "0" when the JSON reply deserializes to null and ""
        /// after any exception.
        /// </summary>
        private static string SendSMS_withOtherOperator(string messageText, string mobSend, string smsLine, string UserName, string Password)
        {
            try
            {
                var reval = "";
                var client = new RestClient("https://rest.payamak-panel.com/api/SendSMS/SendSMS");
                // Substring assumes "[[[" starts at index 0. For "[[[123]]]hello", IndexOf("]]]")
                // is 6, so bodyid is "123" and removing 9 characters leaves "hello".
                if (messageText.ToUpper().Contains("[[["))
                {
                    var bodyid = messageText.Substring(3, messageText.IndexOf("]]]") - 3);
                    messageText = messageText.Remove(0, messageText.IndexOf("]]]") + 3);
                    // The sender line is not sent in this branch. Each value is percent-escaped,
                    // and null becomes empty.
                    reval = string.Format("UserName={0}&PassWord={1}&to={2}&text={3}&bodyid={4}", Uri.EscapeDataString(UserName ?? ""), Uri.EscapeDataString(Password ?? ""), Uri.EscapeDataString(mobSend ?? ""), Uri.EscapeDataString(messageText ?? ""), Uri.EscapeDataString(bodyid ?? ""));
                    client = new RestClient("https://api.payamak-panel.com/post/send.asmx/SendByBaseNumber2");
                    var request = new RestRequest(Method.POST);
                    request.AddParameter("application/x-www-form-urlencoded", reval, ParameterType.RequestBody);

                    IRestResponse response = client.Execute(request);
                    
                    // The wrapper element and XML declaration are removed by exact text match,
                    // including the CRLF. If the reply differs from these strings, the markup
                    // stays in the result.
                    var xml = response.Content.Replace("<string xmlns=\"http://tempuri.org/\">", "");
                    xml = xml.Replace("</string>", "");
                    xml = xml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n", "");
                    return xml;
                }
                else
                {
                    
                    reval = string.Format("username={0}&password={1}&to={2}&from={3}&text={4}&isflash=false", Uri.EscapeDataString(UserName ?? ""), Uri.EscapeDataString(Password ?? ""), Uri.EscapeDataString(mobSend ?? ""), Uri.EscapeDataString(smsLine ?? ""), Uri.EscapeDataString(messageText ?? ""));
                    var request = new RestRequest(Method.POST);
                    request.AddHeader("content-type", "application/x-www-form-urlencoded");
                    request.AddHeader("postman-token", "fcddb5f4-dc58-c7d5-4bf9-9748710f8789");
                    request.AddHeader("cache-control", "no-cache");
                    request.AddParameter("application/x-www-form-urlencoded", reval, ParameterType.RequestBody);
                    IRestResponse response = client.Execute(request);
                    // Only Value is returned; RetStatus and StrRetStatus are deserialized but not
                    // used here.
                    var result = JsonConvert.DeserializeObject<tempRazResult>(response.Content);
                    if (result != null)
                    {
                        return result.Value;
                    }
                    else
                    {
                        return "0";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(" error in RestSharp :" + ex.Message);

                return "";
            }
        }

        /// <summary>
        /// Sends the message as form parameters and returns the raw reply body when it is longer
        /// than one character. A shorter body gives "0", and an exception gives "-1" after the
        /// message box.
        /// </summary>
        private static string SendSMS_Single1000(string MessageText, string MobSend,string LineNumber ,string UserName ,string Password)
        {
            try
            {   
                var client = new RestClient("https://sms-asan.ir");
                var reqest = new RestRequest("api/SMSsendList", Method.POST);
                reqest.AddParameter("smsNumber", LineNumber);
                reqest.AddParameter("message", MessageText);
                reqest.AddParameter("userName", UserName);
                reqest.AddParameter("destination", MobSend);
                reqest.AddParameter("isFlash", "false");
                reqest.AddParameter("password", Password);
                var response = client.Execute(reqest);
                var dt = response.Content;
                if (dt.Length > 1) return dt;
                return "0";
            }

            catch (Exception ex)
            {
                MessageBox.Show(" error in RestSharp :" + ex.Message);
                return "-1";
            }
        }



       
        /// <summary>
        /// Shape of the operator endpoint's JSON reply, matched by property name during
        /// deserialization.
        /// </summary>
        class tempRazResult
        {
            public string Value { get; set; }
            public int RetStatus { get; set; }
            public string StrRetStatus { get; set; }
        }
        /// <summary>
        /// The operator flag is not consulted here, and LineModes other than 1000 and 3000 do
        /// nothing. No reply is returned, so the caller cannot observe success.
        /// </summary>
        public static void SendSms_Delay(int LineMode, string MessageText, string MobSend, int MinutesTime)
        {
            try
            {
                if (LineMode == 1000)
                {
                    try
                    {
                        var client = new RestClient("https://sms-asan.ir");
                        var reqest = new RestRequest("api/SMSsendList", Method.POST);
                        reqest.AddParameter("smsNumber", MainWindow.Sms1000Line);
                        reqest.AddParameter("message", MessageText);
                        reqest.AddParameter("userName", MainWindow.Sms1000UserName);
                        reqest.AddParameter("destination", MobSend);
                        reqest.AddParameter("isFlash", "false");
                        reqest.AddParameter("password", MainWindow.Sms1000Password);
                        // The delay in minutes travels as min1 on the same endpoint used for
                        // immediate 1000-line sends.
                        reqest.AddParameter("min1", MinutesTime);
                        var response = client.Execute(reqest);
                        var dt = response.Content;

                    }

                    catch (Exception ex)
                    {
                        MessageBox.Show(" error in RestSharp :" + ex.Message);
                    }
                }
                else if(LineMode == 3000)
                {
                    // Errors here reach the outer catch, unlike the 1000 branch, which handles its
                    // own.
                    Sms.Sms_Send_with_Delay(MainWindow.SMSLine, MainWindow.SMSUserName, MainWindow.SMSPassword, MessageText, MobSend, MinutesTime, "");
                }
                

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\nخط یا اینترنت شما قطع می باشد");
            }
        }
    }
}
