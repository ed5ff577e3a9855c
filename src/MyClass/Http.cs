/*
 * Makes the program's web calls. The first method sends a form-encoded POST and hands back the
 * HttpWebResponse even for error statuses, the second reads a response body as UTF-8 text, and the
 * third either saves a download to disk or returns its lines. Callers post with
 * CreatePostHttpResponse and read the answer with GetResponseString.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace TalviVia.MyClass
{
    /// <summary>
    /// Calls to the web service.
    /// </summary>
    class Http
    {
        /// <summary>
        /// Posts parameters form-encoded and returns the answer, or null when there is none (no
        /// connection, time-out).
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, int timeout, string userAgent, CookieCollection cookies)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = timeout;
            if (userAgent != null)
            {
                request.UserAgent = userAgent;
            }
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            // Only the values are URL-encoded, as UTF-8, and the keys go as they are: {"a": "x y"}
            // gives "a=x+y". A null map sends an empty body.
            string body = parameters == null ? "" : string.Join("&", parameters.Select(p => p.Key + "=" + HttpUtility.UrlEncode(p.Value, Encoding.UTF8)));
            byte[] data = Encoding.UTF8.GetBytes(body);
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                // GetResponse throws a WebException on 4xx or 5xx statuses, and the catch returns
                // that response so the caller can still read the status and body. When no response
                // came at all, e.Response is null, so null is returned.
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                return e.Response as HttpWebResponse;
            }
        }

        /// <summary>
        /// The response must not be null. The body is always decoded as UTF-8, whatever charset the
        /// server names.
        /// </summary>
        public static string GetResponseString(HttpWebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// With a path, saves the file there (creating its folder) and returns null; with null,
        /// returns the file's non-empty text lines.
        /// </summary>
        public static string[] FileDownload(string url, string path)
        {
            using (WebClient client = new WebClient())
            {
                if (path == null)
                {
                    client.Encoding = Encoding.UTF8;
                    // The split tries "\r\n" before "\n", so both kinds of line ending work, and
                    // blank lines are dropped: "a\r\n\r\nb" gives ["a", "b"]. A line of only
                    // spaces is kept.
                    return client.DownloadString(url).Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                }
                // path needs a folder part, since GetDirectoryName of a bare file name gives an
                // empty string, which CreateDirectory rejects.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                client.DownloadFile(url, path);
                return null;
            }
        }
    }
}
