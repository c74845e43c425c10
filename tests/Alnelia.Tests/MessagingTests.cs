/*
 * Checks the outgoing HTTP clients against HttpStub, which listens at the address the services are
 * configured to use and records each request. SmsHelper posts a form and reads a JSON status.
 * JpushHelper posts JSON with basic authentication and sends again on a failing status.
 * WebApiClientManager reads JSON or XML answers and wraps posted results. The expected account,
 * password and keys are the values from the test configuration.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Alnelia.Framework;
using Alnelia.Framework.Jpush;
using Alnelia.Framework.Sms;
using Alnelia.Framework.WebApiClient;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Alnelia.Tests
{
    public class MessagingTests
    {
        [Fact]
        public void SmsPostsTheSettingsAndTheMessage()
        {
            using (var gateway = new HttpStub("{\"returnstatus\":\"Success\"}"))
            {
                // The content has a space, an ampersand and non-ASCII text, so the form assertions
                // below prove it was encoded and decodes back unchanged.
                Assert.True(SmsHelper.SendMessage("13800000000", "您好 a&b"));
                var request = Assert.Single(gateway.Requests);
                Assert.Equal("POST", request.Method);
                Assert.Equal("/sms", request.Path);
                var form = HttpUtility.ParseQueryString(request.Body);
                Assert.Equal("send", form["action"]);
                Assert.Equal("alnelia", form["account"]);
                Assert.Equal("sms-secret", form["password"]);
                Assert.Equal("13800000000", form["mobile"]);
                Assert.Equal("您好 a&b", form["content"]);
            }
            // A returnstatus of Faild makes SendMessage return false.
            using (new HttpStub("{\"returnstatus\":\"Faild\",\"message\":\"密码错误\"}"))
            {
                Assert.False(SmsHelper.SendMessage("13800000000", "您好"));
            }
        }

        [Fact]
        public void PushByRegistrationIdSendsAnIosNotificationAndMessage()
        {
            using (var service = new HttpStub("{\"msg_id\":\"1\"}"))
            {
                JpushHelper.PushByRegistrationId("面试通知", new[] { "id1", "id2" });
                var request = Assert.Single(service.Requests);
                Assert.Equal("/push", request.Path);
                // The header is Basic followed by base64 of the configured app key and master
                // secret, joined by a colon.
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("app-key:master-secret")), request.Authorization);
                var json = JObject.Parse(request.Body);
                Assert.Equal(new JArray("ios"), json["platform"]);
                Assert.Equal(new JArray("id1", "id2"), json["audience"]["registration_id"]);
                Assert.Equal(JObject.Parse("{\"alert\":\"面试通知\",\"badge\":\"+1\",\"sound\":\"default\"}"), json["notification"]["ios"]);
                Assert.Equal("面试通知", (string)json["message"]["msg_content"]);
                // The push asks for the non-production APNs environment.
                Assert.False((bool)json["options"]["apns_production"]);
            }
        }

        [Fact]
        public void PushByRegistrationIdTriesAgainThreeTimesAtMost()
        {
            // The stub answers 500 and then 200, so a single resend succeeds after two requests.
            // In the next block every answer is 500, and the client stops after three requests in
            // all.
            using (var service = new HttpStub("{}", 500, 200))
            {
                JpushHelper.PushByRegistrationId("a", new[] { "id1" });
                Assert.Equal(2, service.Requests.Count);
            }
            using (var service = new HttpStub("{}", 500))
            {
                JpushHelper.PushByRegistrationId("a", new[] { "id1" });
                Assert.Equal(3, service.Requests.Count);
            }
        }

        [Fact]
        public void PushAllGoesToEveryAndroidAndIosDevice()
        {
            using (var service = new HttpStub("{\"msg_id\":\"2\"}"))
            {
                JpushHelper.PushAll("新职位");
                var json = JObject.Parse(Assert.Single(service.Requests).Body);
                Assert.Equal(new JArray("android", "ios"), json["platform"]);
                Assert.Equal("all", (string)json["audience"]);
                // The whole notification object is compared, so any extra or missing field there
                // fails the test.
                Assert.Equal(JObject.Parse("{\"alert\":\"新职位\",\"android\":{\"title\":\"消息\"},\"ios\":{\"badge\":\"+1\",\"content-available\":true}}"), json["notification"]);
            }
        }

        /// <summary>
        /// Both the JSON and the XML answers are read into this class; its property names match the
        /// names the stub sends.
        /// </summary>
        public class Job
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        [Fact]
        public void WebApiClientReadsWhatTheServerAnswered()
        {
            using (var server = new HttpStub("{\"Id\":7,\"Name\":\"销售\"}"))
            {
                // The plain Get returns the body text unchanged; the generic Get deserializes it.
                Assert.Equal("{\"Id\":7,\"Name\":\"销售\"}", WebApiClientManager.Get("http://127.0.0.1:18901/job?id=7"));
                Assert.Equal("销售", WebApiClientManager.Get<Job>("http://127.0.0.1:18901/job").Name);
                Assert.Equal("/job?id=7", server.Requests[0].Path);
            }
            using (new HttpStub("<Job><Id>7</Id><Name>销售</Name></Job>"))
            {
                // With MediaType.Xml the same class is read from an XML body.
                Assert.Equal("销售", WebApiClientManager.Get<Job>("http://127.0.0.1:18901/job", MediaType.Xml).Name);
            }
            using (var server = new HttpStub("{\"returncode\":1,\"message\":\"无权限\",\"result\":{\"Id\":3}}"))
            {
                // Post wraps the answer in returncode, message and a typed result; a returncode of
                // 1 is handed back rather than thrown.
                var answer = WebApiClientManager.Post<Job>("http://127.0.0.1:18901/job", new Dictionary<string, string> { { "name", "销售" } });
                Assert.Equal(1, answer.returncode);
                Assert.Equal("无权限", answer.message);
                Assert.Equal(3, answer.result.Id);
                // The dictionary goes out as a URL-encoded form body.
                Assert.Equal("name=" + HttpUtility.UrlEncode("销售"), server.Requests[0].Body);
            }
        }
    }
}
