/*
 * Sends JSON requests over HttpWebRequest for POST, GET, PUT and DELETE, uploads a file through
 * RestSharp, and checks for or downloads remote files. Each request method always sends the
 * Authorization header, and adds X-Device-Type "pc,<lang>" and X-Origin only when those arguments
 * are given. Results come back as response body strings. On failure, the shared
 * HttpExceptionHandling turns the status code found in the exception message into a short
 * error_code string, and an empty result falls back to "{'error_code' : 'null'}". The download
 * helpers first confirm the file with a HEAD request through FileExist, and failures are logged
 * through LogHelper.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;

namespace LorvaTix.Tools
{
    /// <summary>
    /// Every member is static except the WebClient Download overload, and no fields are kept
    /// between calls.
    /// </summary>
    public class HttpTool
    {
        #region POST方法
        /// <summary>
        /// Post方法
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static string Post(string url, string postData, string lang = null, string authorization_token = null
            , string origin = null)
        {
            // result stays empty unless a body is read or HttpExceptionHandling fills it, and an
            // empty result ends as the default error text.
            string result = String.Empty;
            // The loop runs at most twice. A second pass happens only when GetResponse returns a
            // status outside 200–299 without throwing, while a success or any exception reaches
            // break after the first pass.
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(url);
                    req.Method = "POST";
                    req.ContentType = "application/json";
                    // Timeout is in milliseconds, so 25000 allows 25 seconds for the response.
                    req.Timeout = 25000;
                    req.Headers.Add("Authorization", authorization_token);
                    if (lang != null)
                    {
                        req.Headers.Add("X-Device-Type", "pc," + lang);
                    }
                    if (origin != null)
                    {
                        req.Headers.Add("X-Origin", origin);
                    }
                    // Disposing the writer closes the request stream, which must happen before
                    // GetResponse is called.
                    using (StreamWriter streamWriter = new StreamWriter(req.GetRequestStream()))
                    {
                        streamWriter.Write(postData);
                        streamWriter.Flush();
                        streamWriter.Close();
                    }

                    HttpWebResponse httpWebResponse = (HttpWebResponse)req.GetResponse();
                    if ((int)httpWebResponse.StatusCode < 200 || (int)httpWebResponse.StatusCode >= 300)
                        continue;

                    using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        result = streamReader.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog("Post请求失败", ex);
                    HttpExceptionHandling(ex, ref result);
                }
                break;
            }
            // Callers always get a non-empty string: the body, a mapped error_code text, or the
            // null error_code default.
            return !string.IsNullOrEmpty(result) ? result : "{'error_code' : 'null'}";
        }
        #endregion POST方法

        #region GET方法
        /// <summary>
        /// Get方法
        /// </summary>
        /// <param name="URL"></param>
        /// <param name="parameters"></param>
        /// <param name="authorization_token"></param>
        /// <returns></returns>
        public static string Get(string URL, string parameters, string lang = null,
            string authorization_token = null, string origin = null)
        {
            HttpWebRequest httpWebRequest = null;
            Encoding encoding = Encoding.UTF8;
            // result starts as the default error text, so a failure that HttpExceptionHandling
            // cannot map still returns it.
            string result = "{'error_code' : 'null'}";
            try
            {
                // parameters is appended verbatim after "?", so it must already be URL-encoded,
                // and the "?" is added even when parameters is empty.
                httpWebRequest = WebRequest.Create(URL + "?" + parameters) as HttpWebRequest;

                // A new CookieContainer per call lets cookies set during redirects apply within
                // this request, but none carry over to later calls.
                CookieContainer cookieContainer = new CookieContainer();

                httpWebRequest.CookieContainer = cookieContainer;
                httpWebRequest.AllowAutoRedirect = true;
                httpWebRequest.Method = "GET";
                httpWebRequest.Timeout = 25000;
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.Headers.Add("Authorization", authorization_token);
                if (lang != null)
                {
                    httpWebRequest.Headers.Add("X-Device-Type", "pc," + lang);
                }
                if (origin != null)
                {
                    httpWebRequest.Headers.Add("X-Origin", origin);
                }
                HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                HttpStatusCode statusCode = httpWebResponse.StatusCode;
                // The body is decoded as UTF-8 and trimmed before it is returned.
                result = new StreamReader(httpWebResponse.GetResponseStream(), encoding).ReadToEnd().Trim();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Get请求失败", ex);
                HttpExceptionHandling(ex, ref result);
            }
            return !string.IsNullOrEmpty(result) ? result : "{'error_code' : 'null'}";
        }
        #endregion GET方法

        #region PUT方法
        /// <summary>
        /// Put方法
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Put(string url, string data, string lang = null,
            string authorization_token = null, string origin = null)
        {
            // Encoding and request setup run outside the try, so a null data or an invalid url
            // throws to the caller instead of returning an error string.
            byte[] dataBuffer = Encoding.GetEncoding("UTF-8").GetBytes(data);
            Encoding encoding = Encoding.UTF8;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "PUT";
            httpWebRequest.Timeout = 25000;
            httpWebRequest.AllowAutoRedirect = false;
            string contentType = "application/json";
            httpWebRequest.ContentType = contentType;
            httpWebRequest.Headers.Add("Authorization", authorization_token);
            if (lang != null)
            {
                httpWebRequest.Headers.Add("X-Device-Type", "pc," + lang);
            }
            if (origin != null)
            {
                httpWebRequest.Headers.Add("X-Origin", origin);
            }
            string result = "{'error_code' : 'null'}";
            try
            {
                if (dataBuffer != null)
                {
                    // ContentLength is set to the exact UTF-8 byte count before the body is
                    // written.
                    httpWebRequest.ContentLength = dataBuffer.Length;
                    Stream stream = httpWebRequest.GetRequestStream();
                    stream.Write(dataBuffer, 0, dataBuffer.Length);
                    stream.Close();
                }
                else
                {
                    httpWebRequest.ContentLength = 0;
                }
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    result = new StreamReader(httpWebResponse.GetResponseStream(), encoding).ReadToEnd().Trim();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Put请求失败", ex);
                HttpExceptionHandling(ex, ref result);
            }
            return !string.IsNullOrEmpty(result) ? result : "{'error_code' : 'null'}";
        }
        #endregion PUT方法

        #region Delete方法
        /// <summary>
        /// Delete方法
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Delete(string url, string data, string lang = null,
            string authorization_token = null, string origin = null)
        {
            // Follows the same shape as Put, sending a JSON body with the DELETE verb. A null data
            // or a bad url likewise throws before the try.
            byte[] dataBuffer = Encoding.GetEncoding("UTF-8").GetBytes(data);
            Encoding encoding = Encoding.UTF8;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "DELETE";
            httpWebRequest.Timeout = 25000;
            httpWebRequest.AllowAutoRedirect = false;
            string contentType = "application/json";
            httpWebRequest.ContentType = contentType;
            httpWebRequest.Headers.Add("Authorization", authorization_token);
            if (lang != null)
            {
                httpWebRequest.Headers.Add("X-Device-Type", "pc," + lang);
            }
            if (origin != null)
            {
                httpWebRequest.Headers.Add("X-Origin", origin);
            }
            string result = "{'error_code' : 'null'}";
            try
            {
                if (dataBuffer != null)
                {
                    httpWebRequest.ContentLength = dataBuffer.Length;
                    Stream stream = httpWebRequest.GetRequestStream();
                    stream.Write(dataBuffer, 0, dataBuffer.Length);
                    stream.Close();
                }
                else
                {
                    httpWebRequest.ContentLength = 0;
                }
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    result = new StreamReader(httpWebResponse.GetResponseStream(), encoding).ReadToEnd().Trim();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Delete请求失败", ex);
                HttpExceptionHandling(ex, ref result);
            }
            return !string.IsNullOrEmpty(result) ? result : "{'error_code' : 'null'}";
        }
        #endregion Delete方法

        #region 上传文件
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="path"></param>
        /// <param name="authorization_token"></param>
        /// <param name="lang"></param>
        /// <param name="origin"></param>
        /// <returns></returns>
        public static string PostFile(string url, string path, string lang = null, string authorization_token = null,
            string origin = null)
        {
            // Unlike the other methods, result goes through a final check that keeps it only if it
            // mentions error_code.
            string result = "{'error_code' : 'null'}";
            try
            {
                var client = new RestSharp.RestClient(url) { Timeout = -1 };
                var request = new RestSharp.RestRequest(RestSharp.Method.POST);
                request.AddHeader("Authorization", authorization_token);
                if(lang != null)
                {
                    request.AddHeader("X-Device-Type", "pc," + lang);
                }
                if(origin != null)
                {
                    request.AddHeader("X-Origin", origin);
                }
                // Uploads the file at path as a multipart form part named "image".
                request.AddFile("image", path);
                var response = client.Execute(request);
                result = response.Content;
                // Gateway and request timeouts return a fixed 504 error string and bypass the
                // final check.
                if(response.StatusCode == HttpStatusCode.GatewayTimeout || response.StatusCode == HttpStatusCode.RequestTimeout)
                {
                    return "{ 'error_code' : '504'}";
                }
            }
            catch(Exception ex)
            {
                LogHelper.WriteLog("PostFile请求失败", ex);
                HttpExceptionHandling(ex, ref result);
            }
            // A body without the text "error_code" is replaced by the default, so any response
            // that omits that field, successful or not, collapses to "{'error_code' : 'null'}".
            if (!result.Contains("error_code"))
            {
                return "{'error_code' : 'null'}";
            }
            return result;
        }
        #endregion 上传文件

        #region 文件是否存在
        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <param name="fileUrl"></param>
        /// <returns></returns>
        public static bool FileExist(string fileUrl)
        {
            try
            {
                // Sends a HEAD request with a one-second timeout, so only headers are fetched.
                HttpWebRequest httpWebResponse = (HttpWebRequest)WebRequest.CreateDefault(new Uri(fileUrl));
                httpWebResponse.Method = "HEAD";
                httpWebResponse.Timeout = 1000;
                using (HttpWebResponse webResponse = (HttpWebResponse)httpWebResponse.GetResponse())
                {
                    // Only 200 counts as existing, so other 2xx statuses give false. Error
                    // statuses raise a WebException, which is logged below.
                    return webResponse.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("FileExist请求失败", ex);
            }
            return false;
        }
        #endregion 文件是否存在

        #region 文件下载
        /// <summary>
        /// 文件下载
        /// </summary>
        /// <param name="url"></param>
        /// <param name="stream"></param>
        public static void Download(string url, out Stream stream)
        {
            // Each download first issues the HEAD probe, so a file is fetched with two requests,
            // and a server that rejects HEAD is treated as missing.
            if (!FileExist(url))
            {
                stream = null;
                return;
            }
            try
            {
                WebResponse webResponse = WebRequest.Create(new Uri(url)).GetResponse();
                // The response stream is handed out unread. The caller owns it and must dispose
                // it, which also releases the response.
                stream = webResponse.GetResponseStream();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Download请求失败", ex);
                stream = null;
            }
            return;
        }

        /// <summary>
        /// 文件下载
        /// </summary>
        /// <param name="url"></param>
        /// <param name="memoryStream"></param>
        public static void Download(string url, out MemoryStream memoryStream)
        {
            if (!FileExist(url))
            {
                memoryStream = null;
                return;
            }
            try
            {
                var stream = WebRequest.Create(new Uri(url)).GetResponse().GetResponseStream();
                memoryStream = new MemoryStream();
                // Copies in 1024-byte chunks until Read returns 0. A 2500-byte file, for example,
                // takes reads of 1024, 1024 and 452 bytes, or more reads if the network delivers
                // less at a time.
                byte[] bytes = new byte[1024];
                int size = 0;
                while ((size = stream.Read(bytes, 0, (int)bytes.Length)) > 0)
                {
                    memoryStream.Write(bytes, 0, size);
                }
                // Rewinds so the caller reads the copied content from the start.
                memoryStream.Position = 0;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("Download请求失败", ex);
                memoryStream = null;
            }
        }

        /// <summary>
        /// Starts an asynchronous WebClient download to fileName and returns without waiting.
        /// Progress and completion are reported only through the optional handlers.
        /// </summary>
        public void Download(string url, string fileName, DownloadProgressChangedEventHandler downloadProgressChanged = null,
            AsyncCompletedEventHandler downloadFileCompleted = null)
        {
            if (!FileExist(url))
            {
                return;
            }
            using (WebClient wc = new WebClient())
            {
                try
                {
                    FileInfo fi = new FileInfo(fileName);
                    // The target folder is created first so that the downloaded file can be
                    // written there.
                    if (!Directory.Exists(fi.DirectoryName))
                    {
                        Directory.CreateDirectory(fi.DirectoryName);
                    }
                    if (downloadProgressChanged != null)
                    {
                        wc.DownloadProgressChanged += downloadProgressChanged;
                    }

                    if (downloadFileCompleted != null)
                    {
                        wc.DownloadFileCompleted += downloadFileCompleted;
                    }
                    wc.DownloadFileAsync(new Uri(url), fileName);
                }
                catch (Exception ex)
                {
                    // Only exceptions thrown while the download is being started are caught here.
                    // Errors during the transfer are reported through downloadFileCompleted.
                    LogHelper.WriteLog("下载文件至指定目录失败", ex);
                }

            }
        }

        /// <summary>
        /// Takes the first parenthesized number from the exception message and maps it to a coarse
        /// error_code. "The remote server returned an error: (404) Not Found." yields 404 and sets
        /// result to "{'error_code' : '400'}". 429 keeps its own code, 3xx maps to 300, and 500 or
        /// higher maps to 500.
        /// </summary>
        private static void HttpExceptionHandling(Exception ex, ref string result)
        {
            var message = ex.Message;
            var start = message.IndexOf("(", StringComparison.Ordinal);
            var end = message.IndexOf(")", StringComparison.Ordinal);
            // result is left untouched when a bracket is missing or when "(" is at index 0.
            if (!(start > 0) || !(end > 0))
                return;
            message = message.Substring(start + 1, end - start - 1);
            // Non-numeric text between the brackets, such as a timeout message, also leaves result
            // untouched, and so do codes below 300.
            if (!int.TryParse(message, out int code))
                return;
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
        #endregion 文件下载
    }
}
