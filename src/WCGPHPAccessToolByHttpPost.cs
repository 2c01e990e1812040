using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

/// <summary>
/// Synchronous form POST to the PHP services. The parameters are sent as given
/// ("k1=v1&amp;k2=v2"): callers that need them URL-encoded encode them first.
/// </summary>
public class WCGPHPAccessToolByHttpPost
{
    /// <summary>
    /// Waits this long (ms) for the reply.
    /// </summary>
    public const int DEFAULT_TIMEOUT = 10000;

    /// <summary>
    /// Posts _parameters to _url and returns the reply; the caller reads and closes its stream.
    /// A reply with an error status is returned as well; a failed connection throws.
    /// </summary>
    public HttpWebResponse CreatePostHttpResponse(string _url, IDictionary<string, string> _parameters)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
        request.Method = "POST";
        request.ContentType = "application/x-www-form-urlencoded";
        request.Timeout = DEFAULT_TIMEOUT;

        StringBuilder buffer = new StringBuilder();
        if (null != _parameters)
        {
            foreach (KeyValuePair<string, string> pair in _parameters)
            {
                if (buffer.Length > 0)
                {
                    buffer.Append('&');
                }
                buffer.Append(pair.Key).Append('=').Append(pair.Value);
            }
        }

        byte[] data = Encoding.UTF8.GetBytes(buffer.ToString());
        request.ContentLength = data.Length;
        using (Stream stream = request.GetRequestStream())
        {
            stream.Write(data, 0, data.Length);
        }

        try
        {
            return (HttpWebResponse)request.GetResponse();
        }
        catch (WebException _e)
        {
            if (_e.Response is HttpWebResponse)
            {
                return (HttpWebResponse)_e.Response;
            }
            throw;
        }
    }
}
