/*
 * Sends HTTP requests through WebClient and RestSharp. The synchronous GET and POST return the
 * response body as a string. The async variants build a client, add optional Authorization,
 * X-Device-Type and X-Origin headers, attach the caller's completion handler and start the
 * request, so the caller handles every result in that handler. The synchronous POST and the file
 * upload log failures and pass the exception to HttpExceptionHandling, which can turn a default
 * error string into a coarse status-code bucket. Each call creates its own client, and the methods
 * share no state.
 */
using RestSharp;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Text;

namespace LorvaTix.Tools
{
    public class HttpCommon
    {
        /// <summary>
        /// Get方法
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string HttpGet(string url, Encoding encode = null)
        {
            string result;
            try
            {
                // UTF-8 is the default decoding, and a non-null encode replaces it before the
                // download.
                WebClient wc = new WebClient { Encoding = Encoding.UTF8 };
                if (encode != null)
                {
                    wc.Encoding = encode;
                }
                result = wc.DownloadString(url);
            }
            catch (Exception ex)
            {
                // On any failure the caller gets the exception message text in place of a response
                // body.
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 异步的Get方法
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <param name="authorization_token"></param>
        /// <returns></returns>
        public static void HttpGetAsync(string url, string parameters, DownloadStringCompletedEventHandler callBackDownStringCompleted, string authorization_token = null, string lang = null, string origin = null, Encoding encode = null)
        {
            WebClient wc = new WebClient { Encoding = encode ?? Encoding.UTF8 };
            // The Authorization header is added on every call with whatever token is passed, while
            // the other two headers are added only when their argument is non-null.
            wc.Headers.Add("Authorization", authorization_token);
            if (lang != null)
            {
                // For example, lang "en" produces the header value "pc,en".
                wc.Headers.Add("X-Device-Type", "pc," + lang);
            }
            if (origin != null)
            {
                wc.Headers.Add("X-Origin", origin);
            }
            if (callBackDownStringCompleted != null)
            {
                // The handler is subscribed before the request starts, so the completion event has
                // a listener when it fires.
                wc.DownloadStringCompleted += callBackDownStringCompleted;
            }
            // The parameters are appended after a literal "?" with no escaping, so they must
            // already be a query string such as "a=1&b=2". An empty string leaves a trailing "?".
            wc.DownloadStringAsync(new Uri(url + "?" + parameters));
        }

        /// <summary>
        /// 异步的Get方法
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <param name="fileName">where the downloaded file is saved</param>
        /// <param name="asyncCompleted"></param>
        /// <param name="authorization_token"></param>
        /// <param name="lang"></param>
        /// <param name="origin"></param>
        /// <param name="encode"></param>
        public static void HttpDownloadFileAsync(string url, string parameters, string fileName, AsyncCompletedEventHandler asyncCompleted, string authorization_token = null, string lang = null, string origin = null, Encoding encode = null)
        {
            WebClient wc = new WebClient { Encoding = encode ?? Encoding.UTF8 };
            wc.Headers.Add("Authorization", authorization_token);
            if (lang != null)
            {
                wc.Headers.Add("X-Device-Type", "pc," + lang);
            }
            if (origin != null)
            {
                wc.Headers.Add("X-Origin", origin);
            }
            if (asyncCompleted != null)
            {
                wc.DownloadFileCompleted += asyncCompleted;
            }
            // The response is written to fileName, and completion or failure is reported only
            // through asyncCompleted.
            wc.DownloadFileAsync(new Uri(url + "?" + parameters), fileName);
        }

        /// <summary>
        /// Post方法
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static string HttpPost(string url, string postData = "", Encoding encode = null)
        {
            // This default stays the result when the exception message holds no status code that
            // can be parsed.
            var result = "{'error_code' : 'null'}";
            try
            {
                WebClient wc = new WebClient { Encoding = encode ?? Encoding.UTF8 };
                // The body is always encoded as UTF-8. The encode argument only sets the
                // WebClient's own Encoding property.
                var bytes = Encoding.UTF8.GetBytes(postData);
                wc.Headers.Add("Content-Type", "application/json");
                wc.Headers.Add("ContentLength", bytes.Length.ToString(CultureInfo.InvariantCulture));
                var responseArray = wc.UploadData(url, "POST", bytes);
                // The response bytes are decoded as GB2312, not with the client's Encoding.
                result = Encoding.GetEncoding("GB2312").GetString(responseArray);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("HttpPost请求失败", ex);
                // This may overwrite the default result with a bucketed status code.
                HttpExceptionHandling(ex, ref result);
            }

            return result;
        }

        /// <summary>
        /// 异步的Post方法
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <param name="authorization_token"></param>
        /// <returns></returns>
        public static void HttpPostAsync(string url, string postData, UploadDataCompletedEventHandler callBackUploadDataCompleted, string authorization_token = null, string lang = null, string origin = null, Encoding encode = null, HttpMethod method = HttpMethod.POST)
        {
            WebClient wc = new WebClient { Encoding = encode ?? Encoding.UTF8 };
            // A null or empty postData sends an empty body with a ContentLength of 0.
            var bytes = Encoding.UTF8.GetBytes(string.IsNullOrEmpty(postData) ? "" : postData);
            wc.Headers.Add("Content-Type", "application/json");
            wc.Headers.Add("Authorization", authorization_token);
            if (lang != null)
            {
                wc.Headers.Add("X-Device-Type", "pc," + lang);
            }
            if (origin != null)
            {
                wc.Headers.Add("X-Origin", origin);
            }
            wc.Headers.Add("ContentLength", bytes.Length.ToString(CultureInfo.InvariantCulture));
            if (callBackUploadDataCompleted != null)
            {
                wc.UploadDataCompleted += callBackUploadDataCompleted;
            }
            // The enum name becomes the verb string, so HttpMethod.POST sends "POST". Unlike the
            // async GET, the url is used as given, with no query string appended.
            wc.UploadDataAsync(new Uri(url), method.ToString(), bytes);
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="path"></param>
        /// <param name="authorization_token"></param>
        /// <param name="lang"></param>
        /// <param name="origin"></param>
        public static void HttpPostFile(string url, string path, Action<IRestResponse> restRequestAsyncHandle, string authorization_token = null, string lang = null,
            string origin = null)
        {
            var result = "{'error_code' : 'null'}";
            try
            {
                var client = new RestClient(url) { Timeout = -1, };
                var request = new RestRequest(Method.POST);
                request.AddHeader("Authorization", authorization_token);
                if (lang != null)
                {
                    request.AddHeader("X-Device-Type", "pc," + lang);
                }
                if (origin != null)
                {
                    request.AddHeader("X-Origin", origin);
                }
                // The file at path is sent as a multipart form field named "image".
                request.AddFile("image", path);
                // The response is handed only to restRequestAsyncHandle, so the local result is
                // not passed to the caller.
                client.ExecuteAsync(request, restRequestAsyncHandle);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("PostFile请求失败", ex);
                HttpExceptionHandling(ex, ref result);
            }
        }

        private static void HttpExceptionHandling(Exception ex, ref string result)
        {
            var message = ex.Message;
            // For example, "The remote server returned an error: (404) Not Found." gives start and
            // end around "404", and the Substring call extracts "404".
            var start = message.IndexOf("(", StringComparison.Ordinal);
            var end = message.IndexOf(")", StringComparison.Ordinal);
            // If either bracket is missing or sits at index 0, result is left unchanged.
            if (!(start > 0) || !(end > 0))
                return;
            message = message.Substring(start + 1, end - start - 1);
            if (!int.TryParse(message, out int code))
                return;
            // The buckets work like this: 429 is kept exactly, 3xx becomes 300, 4xx becomes 400
            // and 500 or above becomes 500. So 404 yields "{'error_code' : '400'}". Codes below
            // 300 leave result unchanged.
            if (code == 429)
            {
                result = "{'error_code' : '" + 429 + "'}";
            }
            else if (code >= 300 && code < 400)
            {
                result = "{'error_code' : '" + 300 + "'}";
            }
            else if (code >= 400 && code < 500)
            {
                result = "{'error_code' : '" + 400 + "'}";
            }
            else if (code >= 500)
            {
                result = "{'error_code' : '" + 500 + "'}";
            }
        }
    }

}
