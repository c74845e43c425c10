/*
 * Sends push notifications through the JPush client library, using a client built from the
 * JpushAppKey and JpushMasterSecret app settings. Targeted pushes go to iOS devices by
 * registration ID and are retried until the result reports OK, with at most three attempts.
 * Broadcasts go to every Android and iOS device, are sent once, and their result is ignored. Each
 * attempt builds a new client and payload.
 */
using System.Configuration;
using cn.jpush.api;
using cn.jpush.api.push;
using cn.jpush.api.push.mode;
using cn.jpush.api.push.notification;
namespace Alnelia.Framework.Jpush
{
    public class JpushHelper
    {
        public static void PushByRegistrationId(string content, string[] ids)
        {
            // Counts attempts, and success sets it to 3 to end the loop. With fail, fail, success
            // there are three sends; with three failures the method returns without signalling
            // anything.
            int loopIndex = 0;
            while (loopIndex < 3)
            {
                // The client and payload are rebuilt on each attempt, so the app settings are read
                // again on every retry.
                var client = GetClient();
                var payload = PushObjectByRegistrationId(content, ids);
                var result = client.SendPush(payload);
                if (result.isResultOK())
                {
                    loopIndex = 3;
                }
                else {
                    loopIndex++;
                }
            }
        }
        public static void PushAll(string content)
        {
            var client = GetClient();
            var payload = PushObjectAll(content);
            client.SendPush(payload);
        }
        private static JPushClient GetClient()
        {
            string appKey = ConfigurationManager.AppSettings["JpushAppKey"];
            string masterSecret = ConfigurationManager.AppSettings["JpushMasterSecret"];
            return new JPushClient(appKey, masterSecret);
        }
        private static PushPayload PushObjectByRegistrationId(string content, string[] ids)
        {
            var pushPayload = new PushPayload();
            pushPayload.platform = Platform.ios();


            pushPayload.audience = Audience.s_registrationId(ids);

            Notification notification = new Notification();
            notification.IosNotification = new IosNotification();
            notification.IosNotification.setAlert(content);
            notification.IosNotification.incrBadge(1);
            notification.IosNotification.setSound("default");
            notification.IosNotification.setContentAvailable(false);
            pushPayload.options.apns_production = false;
            pushPayload.notification = notification.Check();
            // The payload carries the same text twice: once as the iOS alert and once as a custom
            // message.
            pushPayload.message = Message.content(content);
            return pushPayload;

        }
        private static PushPayload PushObjectAll(string content)
        {
            var pushPayload = new PushPayload();
            pushPayload.platform = Platform.android_ios();

            pushPayload.audience = Audience.all();

            // The alert set on the shared notification applies to both platforms. The per-platform
            // objects then add an Android title and an iOS badge increment of one.
            Notification notification = new Notification().setAlert(content);

            notification.AndroidNotification = new AndroidNotification().setTitle("消息");
            notification.IosNotification = new IosNotification();
            notification.IosNotification.incrBadge(1);
            notification.IosNotification.setContentAvailable(true);
           

            pushPayload.notification = notification.Check();
            return pushPayload;
        }

    }
}
