// Stand-in for the SMS gateway (the SmsServer setting) and the push service (JpushPushUrl), for
// the example and manual tries only: one HTTP listener on 127.0.0.1 that prints each request's
// method, path and body and answers success as those services do, on /push as the push service
// and on any other path as the SMS gateway.
// Usage: mono GatewayStandIn.exe PORT
using System;
using System.IO;
using System.Net;
using System.Text;

namespace GatewayStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: GatewayStandIn.exe PORT");
                return 2;
            }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("gateway stand-in listening on 127.0.0.1:{0}", args[0]);
            for (int id = 1; ; id++)
            {
                var context = listener.GetContext();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                string path = context.Request.Url.AbsolutePath;
                Console.WriteLine("{0} {1} {2}", context.Request.HttpMethod, path, body);
                string answer = path.StartsWith("/push")
                    ? "{\"sendno\":\"0\",\"msg_id\":\"" + id + "\"}"
                    : "{\"returnstatus\":\"Success\",\"message\":\"ok\",\"taskID\":\"" + id + "\"}";
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
