/*
 * Wraps HttpWebRequest for calling web APIs. GET returns the body as text, or deserializes it
 * through SerializeResult. POST sends a form-urlencoded body built from a string dictionary and
 * returns the text or a BaseModel<T>. MediaType controls only how a response is parsed: JSON
 * through Json.NET, XML through XmlSerializer. Both request paths use a 60-second timeout, bypass
 * the HTTP cache and send a fixed user agent.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Cache;
using System.IO;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace Alnelia.Framework.WebApiClient
{
    public class WebApiClientManager
    {
        public WebApiClientManager()
        {

        }

        /// <summary>
        /// 构建查询参数
        /// </summary>
        /// <param name="api"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private static string BuildParameters(string api, Dictionary<string, object> parameters)
        {
            // Paging values of zero mean no pageSize or pageNumber pair is added.
            return BuildParameters(api, 0, 0, parameters);
        }

        /// <summary>
        /// 构建查询参数
        /// </summary>
        /// <param name="api"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageNumber"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private static string BuildParameters(string api, int pageSize, int pageNumber, Dictionary<string, object> parameters)
        {
            string paramStr = string.Empty;

            // Paging is added only when both values are non-zero. For example, pageSize 20 with
            // pageNumber 0 adds nothing.
            if (pageSize != 0 && pageNumber != 0)
            {
                paramStr += string.Format("&pageSize={0}&pageNumber={1}", pageSize, pageNumber);
            }

            if (parameters != null && parameters.Count > 0)
            {
                foreach (var item in parameters)
                {
                    // Keys and values are URL-encoded, as in HttpPost, so & or = inside a value
                    // stays part of it.
                    paramStr += string.Format("&{0}={1}", HttpUtility.UrlEncode(item.Key), item.Value == null ? "" : HttpUtility.UrlEncode(item.Value.ToString()));
                }
            }

            // With only paging added to api/users, pageSize 20 and pageNumber 2 give
            // api/users?pageSize=20&pageNumber=2. If a query string already follows the path, as
            // in api/users?x=1, the pairs are appended with their leading ampersand. With no pairs
            // the URL comes back unchanged.
            if (!string.IsNullOrEmpty(paramStr))
            {
                if (api.IndexOf("?") > 0)
                {
                    api += paramStr;
                }
                else
                {
                    api = api + "?" + paramStr.TrimStart('&');
                }
            }

            return api;
        }

        /// <summary>
        /// Get方式请求
        /// </summary>
        /// <param name="api"></param>
        /// <param name="mediaType"></param>
        /// <param name="cookie"></param>
        /// <returns></returns>
        public static string Get(string api, MediaType mediaType = MediaType.Json, CookieContainer cookie = null)
        {
            // Returns the raw response body with no deserialization.
            return HttpGet(api, mediaType, cookie);
        }

        /// <summary>
        /// Get方式请求
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="api"></param>
        /// <param name="mediaType"></param>
        /// <param name="cookie"></param>
        /// <returns></returns>
        public static T Get<T>(string api, MediaType mediaType = MediaType.Json, CookieContainer cookie = null)
        {
            var content = HttpGet(api, mediaType, cookie);

            // The body is turned into T according to mediaType.
            return SerializeResult<T>(content, mediaType);
        }

        /// <summary>
        /// Get方式请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="cookie"></param>
        /// <returns></returns>
        private static string HttpGet(string url, MediaType mediaType, CookieContainer cookie = null)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                webRequest.Method = "get";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                // The timeout is in milliseconds, so 60000 is one minute.
                webRequest.Timeout = 60000;
                // NoCacheNoStore means the response is neither served from nor saved to the local
                // HTTP cache.
                HttpRequestCachePolicy noCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                webRequest.CachePolicy = noCachePolicy;
                webRequest.UserAgent = "mozilla/4.0 (compatible; msie 6.0; windows nt 5.1)";
                // A null container sends and keeps no cookies. Passing the same container across
                // calls carries session cookies between them.
                webRequest.CookieContainer = cookie;

                using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (var stream = webResponse.GetResponseStream())
                    {
                        // The body is decoded as UTF-8 whatever charset the server declares.
                        using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private static string HttpPost(string url, Dictionary<string, string> parameters, MediaType mediaType, Encoding encoding)
        {
            // This is a process-wide ServicePointManager setting, so it affects every later
            // request, not only this one. The body is sent without first waiting for a 100
            // Continue reply.
            System.Net.ServicePointManager.Expect100Continue = false;
            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(url);
            webRequest.Method = "POST";
            webRequest.Proxy = System.Net.WebProxy.GetDefaultProxy();//支持代理
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Timeout = 60000;
            HttpRequestCachePolicy noCachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
            webRequest.CachePolicy = noCachePolicy;
            webRequest.UserAgent = "mozilla/4.0 (compatible; msie 6.0; windows nt 5.1)";
            string data = string.Empty;
            // For example, {a: "x y", b: "1&2"} becomes a=x+y&b=1%262 once the trailing ampersand
            // is trimmed. An empty dictionary gives an empty body, and a null one throws a
            // NullReferenceException.
            foreach (var item in parameters)
            {
                data += HttpUtility.UrlEncode(item.Key);
                data = data + "=" + HttpUtility.UrlEncode(item.Value) + "&";
            }
            data = data.TrimEnd('&');


            // UrlEncode output contains only ASCII characters, with non-ASCII input already
            // percent-encoded, so ASCII bytes carry it intact.
            byte[] bytes = Encoding.ASCII.GetBytes(data);
            // ContentLength has to be set before the request stream is opened, and it must match
            // the number of bytes written.
            webRequest.ContentLength = bytes.Length;
            using (Stream os = webRequest.GetRequestStream())
            {
                os.Write(bytes, 0, bytes.Length);
                os.Close();
            }
            // For error status codes, GetResponse throws a WebException instead of returning a
            // response.
            using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
            {
                using (var stream = webResponse.GetResponseStream())
                {
                    // The response is decoded with the encoding the caller passed in; Post<T>
                    // always passes UTF-8.
                    using (StreamReader reader = new StreamReader(stream, encoding))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
        }

        /// <summary>
        /// Post方式请求
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="api"></param>
        /// <param name="parameters"></param>
        /// <param name="mediaType"></param>
        /// <returns></returns>
        public static BaseModel<T> Post<T>(string api, Dictionary<string, string> parameters, MediaType mediaType = MediaType.Json)
        {
            // The request is always form-urlencoded; mediaType affects only how the reply is
            // parsed.
            var content = HttpPost(api, parameters, mediaType, Encoding.UTF8);

            // The reply is expected to fit the BaseModel<T> wrapper, not a bare T.
            return SerializeResult<BaseModel<T>>(content, mediaType);
        }

        /// <summary>
        /// Post方式请求
        /// </summary>
        /// <param name="api"></param>
        /// <param name="parameters"></param>
        /// <param name="mediaType"></param>
        /// <returns></returns>
        public static string Post(string api, Dictionary<string, string> parameters, System.Text.Encoding encoding, MediaType mediaType = MediaType.Json)
        {
            return HttpPost(api, parameters, mediaType, encoding);
        }
        
      

        /// <summary>
        /// 序例化响应内容
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="content"></param>
        /// <param name="mediaType"></param>
        /// <returns></returns>
        private static T SerializeResult<T>(string content, MediaType mediaType)
        {
            // Xml is read with XmlSerializer; every other media type is parsed as JSON, where
            // empty content yields default(T).
            T t = default(T);
            switch (mediaType)
            {
                case MediaType.Json:
                    t = JsonConvert.DeserializeObject<T>(content);
                    break;
                case MediaType.Xml:
                    using (var reader = new StringReader(content))
                    {
                        // A new XmlSerializer is created for every call. Malformed XML or a root
                        // element that doesn't match T makes Deserialize throw an
                        // InvalidOperationException.
                        t = (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(reader);
                    }
                    break;
                default://添加自定义媒体类型
                    t = JsonConvert.DeserializeObject<T>(content);
                    break;
            }

            return t;
        }
    }
}
