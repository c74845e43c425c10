/*
 * Sends one SMS by posting form fields to the gateway URL in the SmsServer setting. The account
 * and password are read once, when the class is first used. The reply is decoded as UTF-8 and
 * parsed as JSON to decide the boolean result.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using Alnelia.Framework.WebApiClient;
namespace Alnelia.Framework.Sms
{
    public class SmsHelper
    {
        private static readonly string userName = ConfigurationManager.AppSettings["SmsUsername"];
        private static readonly string password = ConfigurationManager.AppSettings["SmsPassword"];

        public static bool SendMessage(string phone, string message)
        {
            var url = ConfigurationManager.AppSettings["SmsServer"];
            var parameters = new Dictionary<string, string>();
            parameters.Add("action", "send");
            parameters.Add("account", userName);
            parameters.Add("password", password);
            parameters.Add("mobile", phone);
            parameters.Add("content", message);
            parameters.Add("sendTime", "");

            // True only when the gateway's JSON reply reports a returnstatus of Success.
            var result = WebApiClientManager.Post(url, parameters, Encoding.UTF8, MediaType.Json);
            
            // A reply that isn't JSON makes Parse throw. A reply without returnstatus casts to
            // null and so yields false.
            return (string)Newtonsoft.Json.Linq.JObject.Parse(result)["returnstatus"] == "Success";
        }
    }
}
