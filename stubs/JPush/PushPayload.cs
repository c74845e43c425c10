// Part of the replacement for the JPush push SDK (see JPushClient.cs): the payload of a push and
// its JSON form.
using System;
using Newtonsoft.Json.Linq;
using cn.jpush.api.push.notification;

namespace cn.jpush.api.push.mode
{
    public class PushPayload
    {
        public Platform platform;
        public Audience audience;
        public Notification notification;
        public Message message;
        public Options options = new Options();

        public string ToJson()
        {
            var json = new JObject { ["platform"] = platform.ToJson(), ["audience"] = audience.ToJson() };
            if (notification != null) json["notification"] = notification.ToJson();
            if (message != null) json["message"] = new JObject { ["msg_content"] = message.Content };
            json["options"] = new JObject { ["apns_production"] = options.apns_production };
            return json.ToString(Newtonsoft.Json.Formatting.None);
        }
    }

    /// <summary>
    /// Only apns_production is kept here. The SDK's Options also carry sendno, time_to_live and
    /// override_msg_id, and this stub never sends them.
    /// </summary>
    public class Options
    {
        public bool apns_production;
    }

    public class Platform
    {
        private readonly string[] names;

        private Platform(params string[] names)
        {
            this.names = names;
        }

        public static Platform ios() { return new Platform("ios"); }
        public static Platform android_ios() { return new Platform("android", "ios"); }

        internal JToken ToJson() { return new JArray(names); }
    }

    public class Audience
    {
        private readonly string[] registrationIds;

        private Audience(string[] registrationIds)
        {
            this.registrationIds = registrationIds;
        }

        public static Audience all() { return new Audience(null); }
        public static Audience s_registrationId(string[] ids) { return new Audience(ids); }

        internal JToken ToJson()
        {
            return registrationIds == null ? (JToken)"all" : new JObject { ["registration_id"] = new JArray(registrationIds) };
        }
    }

    /// <summary>
    /// Only the message text is kept. The SDK's Message can also take a title, a content type and
    /// extras.
    /// </summary>
    public class Message
    {
        internal string Content;

        public static Message content(string text) { return new Message { Content = text }; }
    }
}

namespace cn.jpush.api.push.notification
{
    public class Notification
    {
        private string alert;
        public IosNotification IosNotification { get; set; }
        public AndroidNotification AndroidNotification { get; set; }

        public Notification setAlert(string text)
        {
            alert = text;
            return this;
        }

        /// <summary>A notification must show something: an alert, or a part for one platform.</summary>
        public Notification Check()
        {
            if (alert == null && IosNotification == null && AndroidNotification == null)
                throw new ArgumentException("notification has no alert and no platform part");
            return this;
        }

        internal JObject ToJson()
        {
            var json = new JObject();
            if (alert != null) json["alert"] = alert;
            if (AndroidNotification != null) json["android"] = AndroidNotification.ToJson();
            if (IosNotification != null) json["ios"] = IosNotification.ToJson();
            return json;
        }
    }

    public class IosNotification
    {
        private readonly JObject json = new JObject();

        public IosNotification setAlert(string text) { json["alert"] = text; return this; }
        public IosNotification incrBadge(int step) { json["badge"] = "+" + step; return this; }
        public IosNotification setSound(string sound) { json["sound"] = sound; return this; }

        public IosNotification setContentAvailable(bool available)
        {
            if (available) json["content-available"] = true;
            else json.Remove("content-available");
            return this;
        }

        internal JObject ToJson() { return json; }
    }

    /// <summary>
    /// Only a title is kept, unlike the SDK's AndroidNotification, which also takes an alert, a
    /// builder id and extras.
    /// </summary>
    public class AndroidNotification
    {
        private string title;

        public AndroidNotification setTitle(string text) { title = text; return this; }

        internal JObject ToJson() { return new JObject { ["title"] = title }; }
    }
}
