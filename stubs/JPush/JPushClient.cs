// Replacement for the JPush push SDK (cn.jpush.api), which no package registry serves: only the
// members that JpushHelper calls. It does the SDK's work: SendPush turns the payload into the push
// service's JSON request and POSTs it, with the app key and master secret as basic
// authentication, to the URL in the appSettings key "JpushPushUrl".
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using cn.jpush.api.push;
using cn.jpush.api.push.mode;
using cn.jpush.api.util;

namespace cn.jpush.api
{
    public class JPushClient
    {
        private readonly string appKey;
        private readonly string masterSecret;

        public JPushClient(string appKey, string masterSecret)
        {
            this.appKey = appKey;
            this.masterSecret = masterSecret;
        }

        /// <summary>
        /// The service's answer comes back as the result; a failure to reach it throws.
        /// </summary>
        public MessageResult SendPush(PushPayload payload)
        {
            string url = ConfigurationManager.AppSettings["JpushPushUrl"];
            return PushHttp.Post(url, appKey, masterSecret, payload.ToJson());
        }
    }
}

namespace cn.jpush.api.push
{
    public class MessageResult
    {
        public int StatusCode { get; set; }
        public string Content { get; set; }

        /// <summary>True only when the service answered success.</summary>
        public bool isResultOK()
        {
            return StatusCode == 200;
        }
    }
}

namespace cn.jpush.api.util
{
    public static class PushHttp
    {
        public static MessageResult Post(string url, string appKey, string masterSecret, string json)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Headers[HttpRequestHeader.Authorization] = "Basic " +
                Convert.ToBase64String(Encoding.UTF8.GetBytes(appKey + ":" + masterSecret));
            byte[] body = Encoding.UTF8.GetBytes(json);
            request.ContentLength = body.Length;
            using (var stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // An error status is an answer too: the result reports it.
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return new MessageResult { StatusCode = (int)response.StatusCode, Content = reader.ReadToEnd() };
        }
    }
}
