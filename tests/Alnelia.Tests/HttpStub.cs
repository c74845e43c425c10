using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Alnelia.Tests
{
    /// <summary>
    /// An HTTP listener on 127.0.0.1:18901 (the address of the services in App.config) that records
    /// each request and answers with the given statuses in turn, the last one repeating.
    /// </summary>
    sealed class HttpStub : IDisposable
    {
        public class Request
        {
            public string Method, Path, Body, Authorization;
        }

        public readonly List<Request> Requests = new List<Request>();
        private readonly HttpListener listener = new HttpListener();

        public HttpStub(string answer, params int[] statuses)
        {
            // Under Mono, HttpUtility's first encoding of non-ASCII text reads the encoder from the
            // web configuration, which in a test runner's AppDomain replaces the test's App.config
            // (mono/mono#20196); the default encoder is set first so that it is never looked up.
            System.Web.Util.HttpEncoder.Current = System.Web.Util.HttpEncoder.Default;
            listener.Prefixes.Add("http://127.0.0.1:18901/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = listener.GetContext();
                        using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                            lock (Requests)
                                Requests.Add(new Request
                                {
                                    Method = context.Request.HttpMethod,
                                    Path = context.Request.Url.PathAndQuery,
                                    Body = reader.ReadToEnd(),
                                    Authorization = context.Request.Headers["Authorization"]
                                });
                        context.Response.StatusCode = statuses.Length == 0 ? 200 : statuses[Math.Min(Requests.Count, statuses.Length) - 1];
                        byte[] bytes = Encoding.UTF8.GetBytes(answer);
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // The listener was stopped.
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
