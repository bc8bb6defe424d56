// Stand-in for the maker's common library (Zenvitor.CommUtilities): XWebClient.
// A System.Net.WebClient whose requests time out (Timeout, default 30 s) and carry a user agent.
using System;
using System.Net;

namespace Zenvitor.CommUtilities
{
    public class XWebClient : WebClient
    {
        /// <summary>Request timeout in milliseconds.</summary>
        public int Timeout { get; set; } = 30000;

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            if (request != null)
            {
                request.Timeout = Timeout;
            }
            var http = request as HttpWebRequest;
            if (http != null)
            {
                http.ReadWriteTimeout = Timeout;
                if (string.IsNullOrEmpty(http.UserAgent))
                {
                    http.UserAgent = "Zenvitor.CommUtilities/" + typeof(XWebClient).Assembly.GetName().Version;
                }
            }
            return request;
        }
    }
}
